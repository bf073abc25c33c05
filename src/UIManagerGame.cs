/*
 * UIManagerGame holds the sprites for the no-damage and ball-sack objectives. Its instance
 * property finds the component on an active object once and caches it.
 */
using UnityEngine;

public class UIManagerGame : MonoBehaviour {

    public Sprite NoDamageIcon;
    public Sprite BallSackIcon;

    private static UIManagerGame _instance;
    public static UIManagerGame instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<UIManagerGame>();
            }
            return _instance;
        }
    }
}
