using UnityEngine;

/// <summary>
/// Data component read by Astronaut.SetMove for paths that fade the astronaut.
/// </summary>
public class ChangeOpacity : MonoBehaviour {

	public AnimationCurve OpacityCurve = AnimationCurve.Linear(0,0,1,1);
}
