/*
 * Inspector-set description of one astronaut: its cost, rewards, sprites, animators and gameplay
 * settings. On Start, a zero-cost astronaut is marked unlocked both in Prefs and on this
 * component, so free characters need no purchase.
 */
using UnityEngine;

public class AstronautData : MonoBehaviour {

	public string name;
	public string description;
	public int order;
	public bool isUnlocked;
	public int unlockCost;
	public int pointsReward;
	public int gemReward;

	public Sprite[] gameOverSprite;

	public Sprite previewBigSpriteUnlocked;
	public Sprite previewBigSpriteLocked;
	public RuntimeAnimatorController previewSmallAnimator;
	public RuntimeAnimatorController iconAnimator;
	public AudioClip shopTaunt;

	[Header("UWAGI")]
	[TextArea(3,10)]
	public string uwagi;

	[Header("Gameplay")]

	public GameObject astronautPrefabs;
	public float speed;
	public int RandomIdleAnimations;


	void Start () {
		CheckUnlockStatus ();
	}



	/// <summary>
	/// Only zero-cost astronauts are unlocked here.
	/// </summary>
	void CheckUnlockStatus(){
		// A cost of exactly zero is what makes an astronaut free; any other cost leaves isUnlocked
		// as set in the inspector.
		if (unlockCost == 0) {
			Prefs.UnlockAstronaut (name);
			isUnlocked = true;
		}
	}
}
