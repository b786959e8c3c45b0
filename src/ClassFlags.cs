/// <summary>
/// The edition's switches: the plain edition, neither kids nor Xiaomi. Settings toggles some of
/// them at run time.
/// </summary>
public class ClassFlags {

	public static int CountLevels = 100;

	public static bool IsKids = false;
	public static bool IsXiaomi = false;

	public static bool IsOpenAllLevels = false;
	public static bool IsNoPromo = false;
	public static bool IsShowDebug = false;
	public static bool IsShowButtonsSeeAds = false;
	public static bool IsEasyLevels = false;
	public static bool IsNextLevelInSkip = false;
	public static bool IsShowAdsInInterLevels = false;
	public static bool IsWaitLoadAdsInLoading = false;

	public static string Version = "1.0";
}
