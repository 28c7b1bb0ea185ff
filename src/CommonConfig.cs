/// <summary>
/// Holds static client settings such as platform, versions, asset bundle paths, and store and
/// channel identifiers. The three server URL fields are empty until InitServerUrl fills them. Store
/// links are built by formatting the Android bundle id into a template.
/// </summary>
public class CommonConfig
{
	public static string ServerUrl = string.Empty;

	public static string WebSocketUrl = string.Empty;

	public static string AvatarUrl = string.Empty;

	public static string app_version = "0.2.0";

	public static string res_version = "0.1.0";

	public static int TimeZone = 0;

	public static string Device = "ANDROID";

	public static string MobileRegionJson = "[\"Chinese\",\"China\"]";

	public static string GetIPInfoURL = "http://freegeoip.net/json/";

	public static string AssetBundlePath = UnityEngine.Application.streamingAssetsPath;

	public static string AssetBundleBasePath = UnityEngine.Application.dataPath + "/AssetBundle";

	public static string AssetBundleRelativePath = "Assets/AssetBundle";

	public const string AndroidBundleId = "com.BrineFen.duel";

	public const string IOSBundleId = "com.BrineFen.duelios";

	public const string AppleId = "YOUR_APPLE_APP_ID";

	public const ClientEnv env = ClientEnv.Production;

	public const FilePathType pathType = FilePathType.StreamingAssets;

	public const string VersionFileName = "VersionFile.txt";

	public const string AppVersionKey = "AppVersion";

	public const string XXTEAWebKey = "YOUR_XXTEA_WEB_KEY";

	public const string AppUrl = "https://play.google.com/store/apps/details?id={0}";

	public const string ReviewUrl = "https://play.google.com/store/apps/details?id={0}";

	/// <summary>
	/// Call this before reading ServerUrl, WebSocketUrl or AvatarUrl.
	/// </summary>
	public static void InitServerUrl()
	{
		ServerUrl = "https://api-server.example/json";
		WebSocketUrl = "wss://game-server.example/socket";
		AvatarUrl = "https://game-server.example/image/avatar/";
	}

	/// <summary>
	/// Returns a fixed value and does not read env, as IsDev also does.
	/// </summary>
	public static bool IsProduction()
	{
		return true;
	}

	public static bool IsDev()
	{
		return false;
	}

	public static string GetChannel()
	{
		// Interpolating the enum writes its name, giving "GooglePlay-Production".
		return $"GooglePlay-{ClientEnv.Production}";
	}

	public static string GetAppUrl()
	{
		// The {0} becomes the Android bundle id, and GetReviewUrl formats its link the same way.
		return string.Format(AppUrl, AndroidBundleId);
	}

	public static string GetReviewUrl()
	{
		return string.Format(ReviewUrl, AndroidBundleId);
	}
}
