/*
 * Describes one path an astronaut can follow and measures its length once on Awake. The length
 * comes from a throwaway DOTween Catmull-Rom path built over the iTweenPath nodes.
 * GetTimeToPlatform turns that length into a travel time.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class PathSettings : MonoBehaviour {
	public PlatformPosition ToPlatform;

	public iTweenPath Path;
	public iTweenPath FallPath;

	public float RotationStart;
	public float RotationEnd;
	public float RotationAmmount;
	public bool SpectialMove;
	public float SpecialStart;
	public float SpecialEnd;
	public bool ChangeOpacity;
	public bool StopAndChange;
	
	public float lenght;

	private Tween myTween;
	public float velocityFactor = 1;
	[SerializeField] public AnimationCurve SpeedCurve = AnimationCurve.Linear(0,0,1,1);

	void Awake() {
		Path = GetComponent<iTweenPath>();
		CalculateLength();		
	}
	
	public float GetLength() {
		return lenght;
	}

	public float GetTimeToPlatform(string AstronautType) {
		float velocity = AstronautsData.instance.GetAstronautByName(AstronautType).speed * velocityFactor;
		
		// Example: length 10, speed 2, velocityFactor 1 and game speed 1.25 give 10 / 2.5 = 4.
		return lenght / (velocity * GameplayManager.instance.GetGameSpeed());
	 }

	void CalculateLength() {
		GameObject go = new GameObject();
		go.transform.localPosition = Path.nodes.ToArray()[0];
		myTween = go.transform.DOPath(Path.nodes.ToArray(), 1, PathType.CatmullRom, PathMode.Full3D, 10);
		// ForceInit makes the tween build its path now, so PathLength can be read before the tween
		// and its temporary object are removed.
		myTween.ForceInit();
		lenght = myTween.PathLength();
		myTween.Kill(false);

		Destroy(go);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
