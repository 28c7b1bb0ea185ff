using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The one object that lives through every scene, made on its own GameObject on first use. It adds
/// the UI packages that every scene creates objects from, and holds the skeleton data of the effects
/// that several screens play, so they are loaded once for the whole run.
/// </summary>
public class GlobalController : MonoBehaviour, ISingletonMonoBehaviour
{
	public const string BackHomeGuideCheckNotification = GameLib.MVC.Handler.NotificationDefine.BackHomeGuideCheckNotification;

	/// <summary>
	/// Asks the newbie guides to check whether theirs may start (posted when a guide is complete).
	/// </summary>
	public const string GuideNewbieTriggerNotification = "GuideNewbieTriggerNotification";

	/// <summary>
	/// The alerts, the main screen and the buttons; the other packages come and go with their
	/// windows (BaseUISource).
	/// </summary>
	private static readonly string[] CommonPackages = { "CommonUI", "EducationUI", "ButtonUI" };

	private static readonly string[] CommonSkeletons = { "eft_ui_219", "eft_ui_221", "eft_ui_223", "eft_ui_224", "eft_buff_105" };

	private const float FullScreenDesignHeight = 1920f;

	private static GlobalController _instance;

	private readonly Dictionary<string, SkeletonDataAsset> _commonSkeletonDataAssets = new Dictionary<string, SkeletonDataAsset>();

	private GuideLayer _guideLayer;

	public static GlobalController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("GlobalController").AddComponent<GlobalController>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Full-screen effects are made for a stage FullScreenDesignHeight high; this scales them to the
	/// stage's height.
	/// </summary>
	public float FullScreenSaScale
	{
		get { return GRoot.inst.height / FullScreenDesignHeight; }
	}

	/// <summary>
	/// The stage has a tablet's shape (3:4) rather than a phone's.
	/// </summary>
	public bool isIpad
	{
		get { return GRoot.inst.width / GRoot.inst.height > 0.7f; }
	}

	/// <summary>
	/// The guide's layer, on the stage from when it is first asked for in a scene, over the screen
	/// and the windows, those shown later too.
	/// </summary>
	public GuideLayer GuideLayer
	{
		get
		{
			if (_guideLayer == null || _guideLayer.isDisposed)
				_guideLayer = new GuideLayer();
			if (_guideLayer.parent == null)
				GRoot.inst.AddChild(_guideLayer);
			return _guideLayer;
		}
	}

	/// <summary>
	/// The main screen is on the stage.
	/// </summary>
	public bool IsEduScene()
	{
		return EducationUI.EducationNode.educationNode != null && EducationUI.EducationNode.educationNode.onStage;
	}

	/// <summary>
	/// While the game runs, the league season's end is checked and the ores' shown counts step
	/// towards the real ones once a second.
	/// </summary>
	private void Start()
	{
		Timers.inst.Add(1f, 0, UpdateFinalTime);
	}

	private void UpdateFinalTime(object param)
	{
		DataHandler<LeagueRankDataHandler>.Instance.UpdateFinalTime();
		foreach (OreData ore in DataHandler<OreDataHandler>.Instance.Ores.Values)
			ore.UpdateOreData();
	}

	public bool isSingletonObject
	{
		get { return _instance == this; }
	}

	public void AddCommonPackage()
	{
		foreach (string packageName in CommonPackages)
		{
			UIPackage.AddPackage(packageName);
		}
	}

	public void AddCommonSkeletonDataAsset()
	{
		foreach (string skeletonName in CommonSkeletons)
		{
			_commonSkeletonDataAssets[skeletonName] = SkeletonAnimation_Static.getBundleSkeletonDataAsset(skeletonName, 1f);
		}
	}

	/// <summary>
	/// The icon of a collected object flies from a root position to the status bar's dollar
	/// counter and is gone when it gets there.
	/// </summary>
	public void CollectObjectAnimation(ObjectKeyCount objectKeyCount, Vector2 from, Vector2 scale, bool topLayer)
	{
		ObjectData objectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(objectKeyCount.Key);
		GLoader icon = new GLoader();
		icon.url = objectData == null ? null : objectData.Url;
		icon.xy = from;
		icon.scale = scale;
		icon.touchable = false;
		GRoot.inst.AddChild(icon);
		icon.TweenMove(EducationUI.EducationNode.dollarPos, 0.5f).OnComplete(() => icon.Dispose());
	}
}
