// Stand-in for Spine.Unity's SkeletonAnimation (the Spine runtime for Unity): the component that
// plays a skeleton's animations, advanced by its Update while its object is active. graph is the FairyGUI holder that the game shows it in.
using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public bool loop;
		public float timeScale = 1f;
		public GGraph graph;

		public AnimationState state { get; private set; }
		public Skeleton skeleton { get; private set; }

		public AnimationState AnimationState
		{
			get { return state; }
		}

		public Skeleton Skeleton
		{
			get { return skeleton; }
		}

		public bool valid
		{
			get { return state != null; }
		}

		void Update()
		{
			if (state != null)
				state.Update(Time.deltaTime * timeScale);
		}

		public void Initialize(bool overwrite)
		{
			if (state != null && !overwrite)
				return;
			state = new AnimationState(skeletonDataAsset);
			skeleton = new Skeleton();
		}
	}
}
