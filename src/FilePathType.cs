/// <summary>
/// Where the client reads its bundled files from.
/// </summary>
public enum FilePathType
{
	StreamingAssets
}
