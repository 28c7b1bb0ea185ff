using FairyGUI;

/// <summary>
/// Contract for popups that load a window by PackageName and ResourceName and control how it may
/// close. CanAppQuit allows a close via the app quit or back action, and ProhibitAppQuit blocks
/// that close so a window with no close button can't be dismissed. CanQuit combines these at call
/// time. addRemovedFromStageEvent hooks a close callback onto MainNode, and both callback
/// parameters default to null.
/// </summary>
public interface IPopupWindow
{
    /// <summary>
    /// 组合（一般直接返回ownerWindow.contentPane即可）
    /// </summary>
    GComponent MainNode { get; }

    /// <summary>
    /// 是否要激活背景用的透明通道
    /// </summary>
    bool HasBackgroundAlphaChannel { get; set; }

    /// <summary>
    /// fui库的名字（在Resources目录下名字）
    /// </summary>
    string PackageName { get; set; }

    /// <summary>
    /// window名字
    /// </summary>
    string ResourceName { get; set; }

    /// <summary>
    /// 背景魄力
    /// </summary>
    float BackgroundAlpha { get; set; }

    /// <summary>
    /// 是否可以退出关闭
    /// </summary>
    bool CanAppQuit { get; set; }

    /// <summary>
    /// 禁止退出（避免出现一键关闭，无close按钮还能关闭的样式）
    /// </summary>
    bool ProhibitAppQuit { get; set; }

    /// <summary>
    /// 当前是否允许退出
    /// </summary>
    /// <returns></returns>
    bool CanQuit();

    /// <summary>
    /// 关闭window，执行一些window关闭事件
    /// </summary>
    void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null);

    /// <summary>
    /// 添加关闭事件（在MainNode上添加OnRemoveFromStage事件）
    /// </summary>
    /// <param name="removedFromStageEvent"></param>
    void addRemovedFromStageEvent(OnRemovedFromStageEvent removedFromStageEvent = null);
}

/// <summary>
/// 关闭window，执行一些window关闭事件
/// </summary>
public delegate void OnRemovedFromStageEvent();
