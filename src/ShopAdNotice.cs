/*
 * Each frame, shows the notice object only while both the gem and the coin ad counters are above
 * zero.
 */
using UnityEngine;

public class ShopAdNotice:MonoBehaviour
{
    public GameObject noticeObject;

	// Update is called once per frame
	public void Update () {
        noticeObject.SetActive(CanShowAD());
	}

    private bool CanShowAD()
    {
        return PlayerProgression.GemADTimes > 0 && PlayerProgression.CoinADTimes > 0;
    }
}
