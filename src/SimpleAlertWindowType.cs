/// <summary>
/// Simple alert window.
/// </summary>
public enum SimpleAlertWindowType
{
    /// <summary>
    /// 0 shows a single button, and 1 shows confirm and cancel buttons.
    /// </summary>
    OnlyOkBtn = 0,      // 单按钮Tips
    ConfirmBtn = 1      // 双按钮Tips
}
