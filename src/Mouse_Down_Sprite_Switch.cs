using UnityEngine;

public class Mouse_Down_Sprite_Switch : MonoBehaviour {

    private Sprite initialSprite;
    // Should be set in inspector.
    public Sprite mouseDownSprite;

    // Start is called before the first frame update.
    void Start()
    {
        // Cached once. Any later sprite change is undone by the next exit or release.
        initialSprite = GetComponent<SpriteRenderer>().sprite;
    }

    // Change sprite if the mouse is pressed down on the object.
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = mouseDownSprite;
    }

    // Upon mouse exit or button release, return to original state.
    void OnMouseExit()
    {
        GetComponent<SpriteRenderer>().sprite = initialSprite;
    }
    /// <summary>
    /// Release restores the sprite too, so the pressed sprite never sticks.
    /// </summary>
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = initialSprite;
    }
}
