/*
 * A completed click, ignored during a transition, selects this button's class title on the main
 * controller, then transitions to "game"; no button sound plays.
 */
using UnityEngine;

public class SelectCharacter : MonoBehaviour {

    public Game_Main_Controller main;
    public string classTitle;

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
            main.SelectClass(classTitle);
            main.PlayTransition("game");
        }
        
    }
}
