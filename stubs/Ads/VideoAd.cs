// Stand-in for the rewarded-video ad SDK behind the game's AdsManager: not an SDK. A video is
// always ready, and showing one reports it as watched to the end on the next frame of the engine
// stand-in, as a real SDK reports after the video has played.
using System;
using UnityEngine;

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
			Debug.Log("VideoAd: shown");
			Action<float> report = null;
			report = deltaTime =>
			{
				Engine.OnFrame -= report;
				Debug.Log("VideoAd: watched to the end");
				onFinished(true);
			};
			Engine.OnFrame += report;
		}
	}
}
