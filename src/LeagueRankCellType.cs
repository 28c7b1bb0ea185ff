/// <summary>
/// String constants naming the kinds of cells in a league ranking list.
/// </summary>
public class LeagueRankCellType
{
    public const string Title = "Title";
    public const string Member = "Member";
    public const string Tips = "Tips";
    public const string Gap = "Gap";
}
