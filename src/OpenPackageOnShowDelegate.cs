/// <summary>
/// A callback run when a package is shown; grade is -1 when the caller leaves it out.
/// </summary>
public delegate void OpenPackageOnShowDelegate(int grade = -1);
