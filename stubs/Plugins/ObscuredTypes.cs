// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: ObscuredInt and ObscuredPrefs, stored plainly (no encryption).
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredInt {
		readonly int value;
		ObscuredInt(int v) { value = v; }
		public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
		public static implicit operator int(ObscuredInt o) { return o.value; }
		public override string ToString() { return value.ToString(); }
	}

	/// <summary>Kept in PlayerPrefs under the same keys.</summary>
	public static class ObscuredPrefs {
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
	}
}
