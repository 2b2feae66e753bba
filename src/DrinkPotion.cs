using UnityEngine;

public class DrinkPotion : MonoBehaviour {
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
			isMouseDownOnButton = false;

			// In battle, drinking is passed to ExecuteBattleAction as a turn instead of changing
			// potions and health here.
			if (main.battleSetup.activeSelf){ // If battle is active
				if (main.playerPotions > 0 && main.playerHealth != 12){
					main.ExecuteBattleAction("Use Potion");
				}
			}

			else if (main.playerPotions > 0 && main.playerHealth != 12){ // You're already at full health at 12
				main.soundPlayer.GetComponent<AudioSource>().clip = main.healSound;
				main.soundPlayer.GetComponent<AudioSource>().Play();

				main.UpdatePotions(-1);
				main.UpdateHealthMana(3, 0);
			}
		}
	}
}
