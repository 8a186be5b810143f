/*
 * Saves and loads the player's two stats as one pair under fixed keys; before any save,
 * LoadPlayerStat yields zero for both, and HasPrefs looks at the count key alone.
 */
using UnityEngine;

// Keeps the player's mission count and average mission time in PlayerPrefs.
public static class PrefsController {

	public struct PlayerStat {
		public int missionCount;
		public float averageMissionTime;
	}

	public static bool HasPrefs () {
		return PlayerPrefs.HasKey ("missionCount");
	}

	public static PlayerStat LoadPlayerStat () {
		PlayerStat pStat;
		pStat.missionCount = PlayerPrefs.GetInt ("missionCount");
		pStat.averageMissionTime = PlayerPrefs.GetFloat ("averageMissionTime");
		return pStat;
	}

	public static void SavePlayerStat (PlayerStat pStat) {
		PlayerPrefs.SetInt ("missionCount", pStat.missionCount);
		PlayerPrefs.SetFloat ("averageMissionTime", pStat.averageMissionTime);
	}
}
