// Stand-in for UnityEngine.Social: no leaderboard service here, so a report is printed and does not succeed.
using System;

namespace UnityEngine {
	public static class Social {
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("Social.ReportScore: " + score + " to " + board);
			callback(false);
		}
	}
}
