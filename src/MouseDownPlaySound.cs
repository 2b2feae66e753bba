/*
 * Plays this object's AudioSource the moment the mouse presses on it.
 */
using UnityEngine;

public class MouseDownPlaySound : MonoBehaviour {

	void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
    }
}
