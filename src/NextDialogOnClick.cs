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
            Transform t = transform;
            Transform parent = transform.parent;
            int count = parent.childCount;
            for (int i = 0; i < count - 1; i++)
            {
                if (parent.GetChild(i) == t)
                {
                    parent.GetChild(i + 1).gameObject.SetActive(true);
                }
            }
            t.gameObject.SetActive(false);
        }
    }
}
