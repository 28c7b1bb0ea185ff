/// <summary>
/// The keys of an armor record.
/// </summary>
public static class ArmorDataConvert
{
	public const string DB_CONFIG_ID = "configId";
}
