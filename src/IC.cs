/// <summary>
/// Index constants: NotFound is what a search of a list gives when nothing matches.
/// </summary>
public static class IC
{
	public const int NotFound = -1;
}
