// Stand-in for the rewarded-video ad SDK behind the game's AdsManager: not an SDK. A video is
// always ready, and showing one reports it, on the next frame, as watched to the end.
using System;

namespace Ads
{
	public static class VideoAd
	{
		public static bool IsReady
		{
			get { return true; }
		}

		public static void Show(Action<bool> onFinished)
		{
			UnityEngine.Debug.Log("VideoAd: shown, watched to the end");
			Action<float> end = null;
			end = deltaTime =>
			{
				UnityEngine.Engine.OnFrame -= end;
				onFinished(true);
			};
			UnityEngine.Engine.OnFrame += end;
		}
	}
}
