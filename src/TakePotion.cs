/*
 * A completed click, ignored while the main controller is transitioning, calls its TakePotion;
 * this script plays no sound of its own.
 */
using UnityEngine;

public class TakePotion : MonoBehaviour {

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
            main.TakePotion();
        }

    }
}
