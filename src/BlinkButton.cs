/*
 * Makes a Button blink by alternating its Image sprite and highlighted sprite every blinkSpeed
 * seconds while enabled. On disable, it stops the repeating call and leaves the button showing the
 * off sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class BlinkButton : MonoBehaviour {

	private Button btn;
	private int increment;

	public Sprite blinkOnSprite;
	public Sprite blinkOffSprite;

	public float blinkSpeed = 0.5f;


	void Awake () {
		btn = GetComponent<Button> ();

	}
	
	void OnEnable(){
		// The first Blink comes after one interval, not immediately.
		InvokeRepeating ("Blink", blinkSpeed, blinkSpeed);
	}

	void OnDisable(){
		CancelInvoke ("Blink");

		//Reset state after
		SpriteState ss = new SpriteState ();
		
		btn.GetComponent<Image> ().sprite = blinkOffSprite;
		// SpriteState is a struct, so a new one is filled with the current disabled and pressed
		// sprites and assigned back whole.
		ss.disabledSprite = btn.spriteState.disabledSprite;
		ss.pressedSprite = btn.spriteState.pressedSprite;
		// Setting the highlighted sprite as well keeps a hovered button from showing a different
		// sprite than the blink state.
		ss.highlightedSprite = blinkOffSprite;
		
		
		
		btn.spriteState = ss;
	}

	void Blink(){
		increment++;
		SpriteState ss = new SpriteState ();

		// Odd counts show the off sprite and even counts the on sprite, so the first tick shows
		// off and the second shows on.
		if (increment % 2 == 0) { 
			btn.GetComponent<Image> ().sprite = blinkOnSprite;

			ss.disabledSprite = btn.spriteState.disabledSprite;
			ss.pressedSprite = btn.spriteState.pressedSprite;
			ss.highlightedSprite = blinkOnSprite;

			btn.spriteState = ss;

		} else { 
			btn.GetComponent<Image>().sprite = blinkOffSprite;

			ss.disabledSprite = btn.spriteState.disabledSprite;
			ss.pressedSprite = btn.spriteState.pressedSprite;
			ss.highlightedSprite = blinkOffSprite;
			
			btn.spriteState = ss;
		}
	}
}
