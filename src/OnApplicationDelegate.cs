/// <summary>
/// Callback types for app pause and focus changes, each taking a bool status.
/// </summary>
public delegate void OnApplicationPauseDelegate(bool pauseStatus);

public delegate void OnApplicationFocusDelegate(bool focusStatus);
