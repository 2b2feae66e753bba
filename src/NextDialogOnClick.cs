/*
 * Advances a dialog chain: a click that is pressed and released on this object activates the next
 * sibling under the same parent and hides this object, even during a transition.
 */
using UnityEngine;

public class NextDialogOnClick : MonoBehaviour {

    private bool isMouseDownOnButton;
    public Game_Main_Controller main;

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
        if (isMouseDownOnButton)
        {
            isMouseDownOnButton = false;
            main.soundPlayer.GetComponent<AudioSource>().clip = main.buttonSound;
            main.soundPlayer.GetComponent<AudioSource>().Play();
            Transform parent = transform.parent;
            // Stopping one short of childCount keeps i + 1 in range, so the last child only hides
            // itself.
            for (int i = 0; i < parent.childCount - 1; i++)
            {
                if (parent.GetChild(i) == transform)
                {
                    parent.GetChild(i + 1).gameObject.SetActive(true);
                }
            }
            gameObject.SetActive(false);
        }
    }
}
