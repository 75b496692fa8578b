// Stand-in for Mad Level Manager (not the package): the loaded level's name, and its completion kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager {
	public static class MadLevel {
		public static string currentLevelName {
			get { return Application.loadedLevelName; }
		}
	}

	public static class MadLevelProfile {
		public static void SetCompleted(string levelName, bool completed) {
			PlayerPrefs.SetInt(levelName + "_completed", completed ? 1 : 0);
		}
	}
}
