/// <summary>
/// The config of a kind of foreman; so far only the head icon that team rows show.
/// </summary>
public class ForemanConfig
{
	public int Id { get; private set; }

	public string HeadUrl { get; private set; }

	public ForemanConfig(int id)
	{
		Id = id;
		// Named after the config id, as the league icons are: id 3 gives ForemanHead3.png.
		HeadUrl = SingletonData<FileUtils>.Instance.GetFullPath(string.Format("ForemanHead{0}.png", id));
	}
}
