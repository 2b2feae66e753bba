/*
 * A completed click, ignored while the main controller is transitioning, plays the button sound,
 * has the controller take the loot, then starts the transition to "forest".
 */
using UnityEngine;

public class PickupLoot : MonoBehaviour {

    public Game_Main_Controller main;
    //button setup
    private bool isMouseDownOnButton;

    void OnMouseDown()
    {
        isMouseDownOnButton = true;
    }
    void OnMouseExit()
    {
        isMouseDownOnButton = false;
    }
    void OnMouseUp()
    {
        if (isMouseDownOnButton && !main.isTransitioning)
        {
            isMouseDownOnButton = false;
            main.soundPlayer.GetComponent<AudioSource>().clip = main.buttonSound;
            main.soundPlayer.GetComponent<AudioSource>().Play();
            main.TakeLoot();
            main.PlayTransition("forest");
        }

    }
}
