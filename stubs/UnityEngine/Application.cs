// Stand-in for UnityEngine.Application: there is no browser here, so an opened address is printed.
using System;

namespace UnityEngine {
	public static class Application {
		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}
}
