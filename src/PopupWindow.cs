using System.Collections.Generic;
using FairyGUI;
using GameLib.MVC.Handler;
using GameLib.NotificationCenter;

/// <summary>
/// A popup window whose content is the ResourceName component of the PackageName package, made on
/// its first show. Showing and hiding post PopupWindowOnShow/OnHideNotification with the
/// ResourceName as UserInfo. A close hides it and, when asked, disposes it and drops its packages;
/// the content's closeButton closes it unless the window's own callback on it already did.
/// </summary>
public class PopupWindow<T> : Window, IPopupWindow where T : GComponent
{
	protected T _mainNode;

	private readonly List<BaseUISource> _uiSources = new List<BaseUISource>();

	private readonly List<OnRemovedFromStageEvent> _removedFromStageEvents = new List<OnRemovedFromStageEvent>();

	private bool _disposeOnHide;

	public PopupWindow()
	{
		modal = true;
		BackgroundAlpha = UIConfig.modalLayerColor.a;
	}

	public T mainNode
	{
		get { return _mainNode; }
	}

	public GComponent MainNode
	{
		get { return _mainNode; }
	}

	public bool HasBackgroundAlphaChannel { get; set; }

	public string PackageName { get; set; }

	public string ResourceName { get; set; }

	public float BackgroundAlpha { get; set; }

	public bool CanAppQuit { get; set; }

	public bool ProhibitAppQuit { get; set; }

	public bool CanQuit()
	{
		return CanAppQuit && !ProhibitAppQuit;
	}

	/// <summary>
	/// The packages of the source are dropped when the window is disposed.
	/// </summary>
	protected void AddUISource(BaseUISource uiSource)
	{
		_uiSources.Add(uiSource);
	}

	protected override void OnInit()
	{
		base.OnInit();
		_mainNode = (T)UIPackage.CreateObject(PackageName, ResourceName);
		contentPane = _mainNode;
		Center();
	}

	protected override void OnShown()
	{
		base.OnShown();
		// Joined after the window's own OnInit, so a callback of its own on the button runs first.
		GObject closeButton = _mainNode != null ? _mainNode.GetChild("closeButton") : null;
		if (closeButton != null)
		{
			closeButton.onClick.Add(OnCloseButton);
		}
		NotificationCenter.Default.Post(NotificationDefine.PopupWindowOnShowNotification, this, ResourceName);
	}

	protected override void OnHide()
	{
		base.OnHide();
		foreach (OnRemovedFromStageEvent removedFromStageEvent in _removedFromStageEvents.ToArray())
		{
			removedFromStageEvent();
		}
		NotificationCenter.Default.Post(NotificationDefine.PopupWindowOnHideNotification, this, ResourceName);
	}

	private void OnCloseButton()
	{
		if (isShowing)
		{
			CloseBtnEvent();
		}
	}

	public virtual void CloseBtnEvent()
	{
		ClosePopupWindow(true);
	}

	/// <summary>
	/// Hides the window through its hide animation; dispose also disposes it once hidden.
	/// </summary>
	public void ClosePopupWindow(bool dispose)
	{
		_disposeOnHide = dispose;
		Hide();
	}

	protected override void DoHideAnimation()
	{
		CloseAndDispose();
	}

	protected virtual void CloseAndDispose()
	{
		HideImmediately();
		if (_disposeOnHide)
		{
			Dispose();
		}
	}

	public void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
	{
		addRemovedFromStageEvent(removedFromStageEvent);
		CloseBtnEvent();
	}

	public void addRemovedFromStageEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
	{
		if (removedFromStageEvent != null)
		{
			_removedFromStageEvents.Add(removedFromStageEvent);
		}
	}

	/// <summary>
	/// A disposed window hears no more notifications.
	/// </summary>
	public override void Dispose()
	{
		NotificationCenter.Default.RemoveRegister(this);
		base.Dispose();
		foreach (BaseUISource uiSource in _uiSources)
		{
			uiSource.RemovePackage();
		}
	}
}
