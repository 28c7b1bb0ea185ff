/// <summary>
/// A callback type with no parameters and no result, for a success notice.
/// </summary>
public delegate void SuccessfulEvent();
