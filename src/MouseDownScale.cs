using UnityEngine;

public class MouseDownScale : MonoBehaviour {

    private Vector3 initialScale;
    private Vector3 initialPosition;
    // Should be set in inspector.
    public Vector3 mouseDownScale;
    public Vector3 mouseDownPosition;

    // Initialize fields.
    void Start()
    {
        // Read once in Start, so the rest state is whatever the object had then.
        initialScale = transform.localScale;
        initialPosition = transform.localPosition;
    }

    // Change scale if the mouse is pressed down on the object.
    void OnMouseDown()
    {
        transform.localScale = mouseDownScale;
        // Local position, so mouseDownPosition is relative to the parent, not world space.
        transform.localPosition = mouseDownPosition;
    }

    // Return to original scale if the mouse leaves the object or the button is let up.
    void OnMouseExit()
    {
        transform.localScale = initialScale;
        transform.localPosition = initialPosition;
    }
    /// <summary>
    /// Both release and exit restore the state, so the object never stays pressed in.
    /// </summary>
    void OnMouseUp()
    {
        transform.localScale = initialScale;
        transform.localPosition = initialPosition;
    }
}
