// Stand-in for Spine's Bone (the Spine runtime): a named point of the skeleton. Without skeleton
// data each bone sits at the skeleton's origin, unscaled.
namespace Spine
{
	public class Bone
	{
		public string Name { get; private set; }
		public float X;
		public float Y;
		public float WorldX;
		public float WorldY;
		public float ScaleX = 1f;
		public float ScaleY = 1f;

		public Bone(string name)
		{
			Name = name;
		}
	}
}
