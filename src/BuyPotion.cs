using UnityEngine;

public class BuyPotion : MonoBehaviour {
	public Game_Main_Controller main;
	private bool isMouseDownOnButton;

	void OnMouseDown () { // Track user interaction on objects (don't execute button commands unless the mouse exists on the button first, which is a bit more realistic in Unity)
		isMouseDownOnButton = true;
	}
	
	void OnMouseExit () {
		isMouseDownOnButton = false;
	}

	void OnMouseUp () {
		if (isMouseDownOnButton && !main.isTransitioning){
			// Cleared before acting so a single press triggers only one purchase.
			isMouseDownOnButton = false;
			
			// A potion costs 3 coins, so more than 2 means the player can pay it; buying stops
			// once the count reaches 12.
			if (main.playerCoins > 2 && main.playerPotions != 12){ // You only have 12 potions
				main.soundPlayer.GetComponent<AudioSource>().clip = main.buttonSound;
				main.soundPlayer.GetComponent<AudioSource>().Play();

				main.UpdateCoins(-3);
				main.UpdatePotions(1);
			}
		}
	}
}
