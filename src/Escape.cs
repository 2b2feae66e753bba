using UnityEngine;

public class Escape : MonoBehaviour {
	public Game_Main_Controller main;
	private bool isMouseDownOnButton;

	void OnMouseDown () { // Track user interaction on objects (don't execute button commands unless the mouse exists on the button first, which is a bit more realistic in Unity)
		isMouseDownOnButton = true;
	}
	
	void OnMouseExit () {
		isMouseDownOnButton = false;
	}

	void OnMouseUp () {
		// Acts only for a press that began here while no transition runs; the flag is cleared
		// first.
		if (isMouseDownOnButton && !main.isTransitioning){
			isMouseDownOnButton = false;
			main.AttemptEscape();
		}
	}
}
