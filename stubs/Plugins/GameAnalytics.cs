// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): no analytics service here, design events are printed.
using UnityEngine;

namespace GameAnalyticsSDK {
	public static class GameAnalytics {
		public static void NewDesignEvent(string eventName) { Debug.Log("GameAnalytics: design event " + eventName); }
	}
}
