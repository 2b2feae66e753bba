using UnityEngine;

public class Mouse_Roll_Sprite_Switch : MonoBehaviour {

    private Sprite initialSprite;
    // Should be set in inspector.
    public Sprite mouseOverSprite;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        initialSprite = GetComponent<SpriteRenderer>().sprite;
        // Speed 0 keeps the animation frozen until the mouse hovers over the object.
        anim.speed = 0;
    }

    // Play a sound, change the sprite and start the animation when the mouse moves over the object.
    void OnMouseEnter()
    {
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().sprite = mouseOverSprite;
        anim.speed = 1;
    }

    // When the mouse leaves the object, return to original state.
    void OnMouseExit()
    {
        GetComponent<SpriteRenderer>().sprite = initialSprite;
        // Speed 0 pauses the animation rather than resetting it, so the next hover resumes it from
        // the same frame.
        anim.speed = 0;
    }
}
