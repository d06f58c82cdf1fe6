using UnityEngine;

/// <summary>
/// Data component read by Astronaut.SetMove: overrides the path's speed curve and rotation end.
/// </summary>
public class CurveSpeedMove : MonoBehaviour {

	public AnimationCurve SpeedCurve = AnimationCurve.Linear(0,0,1,1);
	public float AllRotateEnd;
}
