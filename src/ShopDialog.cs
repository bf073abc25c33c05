/*
 * Drives the shop's watch-ad controls for gems and coins. While enabled, it refreshes once and
 * then re-checks the forbidden icons every second. An icon shows when that currency's remaining ad
 * count is zero or when VkSDK reports that no ad can be shown. The ad result callbacks credit the
 * reward through DDService on success, then redraw the counters and icons in either case.
 */
using UnityEngine;

public class ShopDialog : MonoBehaviour
{
    private static ShopDialog instance;

    public GameObject gemAdForbbidenIcon;
    public GameObject coinAdForbbidenIcon;

    public TextMesh gemADText;
    public TextMesh coinADText;


    public static ShopDialog Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ShopDialog>();
            }

            return instance;
        }
    }

    #region MonoBehaviour
    public void OnEnable()
    {
        Refresh();
        // The method is named by string, with a delay of 0 and a repeat of 1 second. Renaming
        // RefreshForbbidenIcon breaks this call and the CancelInvoke in OnDisable without any
        // compile error.
        InvokeRepeating("RefreshForbbidenIcon", 0, 1);
    }

    public void OnDisable()
    {
        CancelInvoke("RefreshForbbidenIcon");
    }

    public void Refresh()
    {
        // This runs before the counters are read, so the icons and texts below reflect any change
        // it makes to them.
        DDService.TryRefreshADTime();
        RefreshForbbidenIcon();

        // Example: with two ads left and a limit of five, this shows the translated "UI.WatchAd"
        // text followed by "2/5".
        gemADText.text = string.Format("{0} {1}/{2}", Translatable.GetTranslation("UI.WatchAd"), PlayerProgression.GemADTimes, DDService.ADLimit);
        coinADText.text = string.Format("{0} {1}/{2}", Translatable.GetTranslation("UI.WatchAd"), PlayerProgression.CoinADTimes, DDService.ADLimit);
    }

    public void RefreshForbbidenIcon()
    {
        gemAdForbbidenIcon.SetActive(!CanWatchGemAD());
        coinAdForbbidenIcon.SetActive(!CanWatchCoinAD());
    }

    /// <summary>
    /// Both conditions are needed: having ads left is not enough if VkSDK cannot show one right
    /// now.
    /// </summary>
    public bool CanWatchGemAD()
    {
        return PlayerProgression.GemADTimes > 0 && CanWatchAD();
    }

    public bool CanWatchCoinAD()
    {
        return PlayerProgression.CoinADTimes > 0 && CanWatchAD();
    }

    public bool CanWatchAD()
    {
        return VkSDK.Instance.CanShowAD();
    }

    /// <summary>
    /// The flag is the ad result. Refresh runs on failure too, so the icons and counters always
    /// match the current state.
    /// </summary>
    public void WatchGemADCallback(bool flag)
    {
        if (flag)
        {
            DDService.OnGemWatchADSuccess();
        }
        else
        {
            Debug.Log("WatchGemADError");
        }
        Refresh();
    }

    public void WatchCoinADCallback(bool flag)
    {
        if (flag)
        {
            DDService.OnCoinWatchADSuccess();
        }
        else
        {
            Debug.Log("WatchCoinADError");
        }
        Refresh();
    }

    #endregion
}
