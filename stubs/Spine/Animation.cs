// Stand-in for Spine's Animation (the Spine runtime): a name and the placeholder duration.
namespace Spine
{
	public class Animation
	{
		public string Name { get; private set; }
		public float Duration { get; private set; }

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}
	}
}
