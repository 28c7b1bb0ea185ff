// Stand-in for Spine's Skeleton (the Spine runtime): its bones by name, made when first asked for.
using System.Collections.Generic;

namespace Spine
{
	public class Skeleton
	{
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

		public Bone FindBone(string boneName)
		{
			Bone b;
			if (!bones.TryGetValue(boneName, out b))
				bones[boneName] = b = new Bone(boneName);
			return b;
		}
	}
}
