/// <summary>
/// The server environment a build talks to.
/// </summary>
public enum ClientEnv
{
	Production
}
