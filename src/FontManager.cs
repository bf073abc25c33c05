/*
 * FontManager hands out a font assigned in the scene. Its instance property finds the component on
 * an active object on first use and keeps it until that component is destroyed.
 */
using UnityEngine;

public class FontManager : MonoBehaviour {

    // The font of the current language.
    public Font Font;

    private static FontManager _instance;
    public static FontManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<FontManager>();
            }
            return _instance;
        }
    }

    public Font GetFont()
    {
        return Font;
    }
}
