using UnityEngine;

public class Points : MonoBehaviour {

	private Animator animator;
	
	void Awake() {
		
		animator = GetComponent<Animator>();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The pop-up removes itself 3 s after showing, so the animation has to finish within that
	/// time.
	/// </summary>
	public void Show() {

		animator.SetTrigger("ShowBonus");


		Invoke("DestroyPoints", 3f);
	}

	void DestroyPoints() {
		Destroy(gameObject);
	}
}
