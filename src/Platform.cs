/*
 * Bounces astronauts that touch a platform and plays a short blink and nudge. Killed astronauts
 * and astronauts already on a platform are ignored.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class Platform : MonoBehaviour {
	private Astronaut bouncedAstronaut;
	private Animator animator;

	public bool DownPlatform = true;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Astronaut") {
			bouncedAstronaut = other.GetComponent<Astronaut>();

			if (bouncedAstronaut.killed)
				return;

			if (bouncedAstronaut.isOnPlatform)			
				return;
			

			//BOUNCE!

			if (DownPlatform) {
				bouncedAstronaut.Bounce();
				animator.SetTrigger("Blink");
				// The platform is pushed 0.1 away from center over 0.1 seconds, then returns to
				// its rest height of 3.5 after a 0.1 second delay. The top platform mirrors this
				// upward.
				gameObject.transform.DOLocalMoveY(-3.6f, 0.1f);
				gameObject.transform.DOLocalMoveY(-3.5f, 0.1f).SetDelay(0.1f);	
			} else {				
				bouncedAstronaut.Bounce();
				animator.SetTrigger("Blink");
				gameObject.transform.DOLocalMoveY(3.6f, 0.1f);
				gameObject.transform.DOLocalMoveY(3.5f, 0.1f).SetDelay(0.1f);
			}

		}

	}

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
