using UnityEngine;

public class Meditate : MonoBehaviour {

    public Game_Main_Controller main;
    private bool isMouseDownOnButton;

    void OnMouseDown()
    {
        isMouseDownOnButton = true;
    }

    void OnMouseExit()
    {
        isMouseDownOnButton = false;
    }

    // The click only counts when the mouse button is released over the button and the click isn't canceled by dragging off it.
    void OnMouseUp()
    {
        if (isMouseDownOnButton && !main.isTransitioning)
        {
            // Cleared even when meditation is refused below, so the player has to press again.
            isMouseDownOnButton = false;
            // Needs more than 1 coin for the 2-coin cost. Nothing happens when mana is exactly 12.
            if (main.playerCoins > 1 && main.playerMana != 12)
            {
                main.soundPlayer.GetComponent<AudioSource>().clip = main.healSound;
                main.soundPlayer.GetComponent<AudioSource>().Play();
                main.UpdateCoins(-2);
                main.UpdateHealthMana(0, 5);
            }
        }
    }
}
