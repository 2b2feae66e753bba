/*
 * A completed click outside a transition plays the button sound and transitions to "selection".
 */
using UnityEngine;

public class Start_Game : MonoBehaviour {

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
    void OnMouseUp()
    {
        if (isMouseDownOnButton && !main.isTransitioning)
        {
            isMouseDownOnButton = false;
            // The clip is set on every click because other buttons put their own clips on the same
            // shared player.
            main.soundPlayer.GetComponent<AudioSource>().clip = main.buttonSound;
            main.soundPlayer.GetComponent<AudioSource>().Play();
            main.PlayTransition("selection");
        }

    }
}
