using UnityEngine;

public class Button : MonoBehaviour {

    public bool Disabled = false;

    // The message a click sends, such as "SignButtonClick".
    public string Message;

    /// <summary>
    /// A click sends the message to this object and every object above it, so the panel that owns
    /// the button handles it. A disabled button ignores the click.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (Disabled)
            return;
        for (Transform target = transform; target != null; target = target.parent)
        {
            target.gameObject.SendMessage(Message);
        }
    }
}
