/*
 * Holds static game-service ids that double as PlayerPrefs keys. MakeAchiByName sets the local
 * flag and then reports full progress, while UpdateAchievementsForBrokenEggsAndLeaderboards posts
 * the broken-egg count. Both skip Social when the player is not signed in, and both only log the
 * outcome.
 */
using UnityEngine;

/// <summary>
/// Achievement and leaderboard ids. An achievement is unlocked once: the unlock is kept in
/// PlayerPrefs under its id and reported to Google Play when signed in.
/// </summary>
public class ClassAchievements {

	public static string BIT_10_LEVELS = "achievement_bit_10_levels";
	public static string BIT_50_LEVELS = "achievement_bit_50_levels";
	public static string BIT_100_LEVELS = "achievement_bit_100_levels";
	public static string SKIP_LEVEL = "achievement_skip_level";
	public static string USE_WARDROBE = "achievement_use_wardrobe";
	public static string USE_EPIDEMIC = "achievement_use_epidemic";
	public static string USE_FLOOD = "achievement_use_flood";
	public static string USE_LANDSLIDE = "achievement_use_landslide";
	public static string USE_SWARM = "achievement_use_swarm";
	public static string USE_WIND = "achievement_use_wind";
	public static string USE_GRAD = "achievement_use_grad";
	public static string USE_FIREBALL = "achievement_use_fireball";
	public static string USE_TECTONIC_H = "achievement_use_tectonic_h";

	public static string HIGHSCORES_EGG = "leaderboard_broken_eggs";
	public static string HIGHSCORES_TIMER = "leaderboard_timer";

	public static void MakeAchiByName(string nameAchi){
		// GetInt returns 0 for a key that is not stored, so the first call goes through. The flag
		// is written before the sign-in check, so an unlock made while signed out is not reported
		// by a later call.
		if (PlayerPrefs.GetInt (nameAchi) == 1) {
			return;
		}
		PlayerPrefs.SetInt (nameAchi, 1);
		if (Social.localUser.authenticated) {
			// A progress of 100.0 marks the achievement as complete.
			Social.ReportProgress (nameAchi, 100.0, onReport);
		}
	}

	public static void UpdateAchievementsForBrokenEggsAndLeaderboards(){
		if (Social.localUser.authenticated) {
			// This call reports only the leaderboard score and unlocks no achievement.
			Social.ReportScore (Egg.GetCountBroken (), HIGHSCORES_EGG, onReport);
		}
	}

	/// <summary>
	/// The callback result is logged and nothing else is done with it.
	/// </summary>
	private static void onReport(bool result){
		Debug.Log ("ClassAchievements onReport: " + result);
	}
}
