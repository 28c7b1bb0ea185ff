/// <summary>
/// A callback type with no parameters and no result, for an alert's confirm action.
/// </summary>
public delegate void AlertWindowConfirmEvent();
