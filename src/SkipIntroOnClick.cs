using UnityEngine;

public class SkipIntroOnClick : MonoBehaviour {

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
        // This check has no isTransitioning test, so the intro can be skipped even during a
        // transition.
        if (isMouseDownOnButton)
        {
            isMouseDownOnButton = false;
            main.SkipIntro();
        }
    }
}
