/*
 * Gives static access to the scene's ShareDialog. The first read of Instance finds it with
 * FindObjectOfType and caches it, searching again while the cache is null.
 */
using UnityEngine;

public class ShareDialog : MonoBehaviour
{
    private static ShareDialog instance;

    public static ShareDialog Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ShareDialog>();
            }

            return instance;
        }
    }

}
