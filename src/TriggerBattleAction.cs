/*
 * A completed click, ignored during a transition, passes this button's action string unchanged to
 * the main controller's ExecuteBattleAction; this script plays no sound.
 */
using UnityEngine;

public class TriggerBattleAction : MonoBehaviour {

    public string action;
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
            main.ExecuteBattleAction(action);
        }
    }
}
