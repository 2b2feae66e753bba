using UnityEngine;

public class GoToLocation : MonoBehaviour {

    public string locationToGo;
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
        // Clicks are ignored while a transition is running, so a second click can't start another
        // one.
        if (isMouseDownOnButton && !main.isTransitioning)
        {
            isMouseDownOnButton = false;
            // The sound player is shared, so setting its clip replaces whatever it played last.
            main.soundPlayer.GetComponent<AudioSource>().clip = main.buttonSound;
            main.soundPlayer.GetComponent<AudioSource>().Play();
            main.PlayTransition(locationToGo);
        }
    }
}
