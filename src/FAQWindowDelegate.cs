/// <summary>
/// A callback type with no parameters and no result, for the FAQ window.
/// </summary>
public delegate void FAQWindowDelegate();
