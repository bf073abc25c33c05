/*
 * Runs a daily sign-in calendar of two seven-day reward rows. On enable, it compares the clock
 * with PlayerProgression.NextSignRefreshTime to open or close the sign-in button, resets the day
 * counter after a missed day or a finished week, and shows only the current week's day objects,
 * with checks on claimed days. A click grants the current day's reward, advances the counters,
 * sets the next opening to the coming midnight and saves. The second row is used once
 * ClaimedFirstWeek is set, which the first row's car reward does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A reward kind paired with a number. For Car the number is a vehicle index, not an amount.
/// </summary>
public class SignReward
{
    public Enums.Reward Type;
    public int Value;

    public SignReward(Enums.Reward type,int value)
    {
        Type = type; Value = value;
    }
}

/// <summary>
/// The seven day objects of one week, each with a child "check".
/// </summary>
[Serializable]
public class SignRewardObjList
{
    public List<GameObject> signRewardObjs = new List<GameObject>();
}
public class SigninPanel : MonoBehaviour
{
    private static SigninPanel instance;
    public GameObject watchAdDeniedIcon;

    public List<SignRewardObjList> rewardObjects;
    public ParticleSystem star_Particle;

    private int currentWeek = 0 ;

    /// <summary>
    /// Indexed as [week][day]: row 0 is the first week, and row 1 serves every week after it. Each
    /// row holds seven entries, matching the seven day objects per week in rewardObjects.
    /// </summary>
    private List<SignReward[]> SignRewards = new List<SignReward[]>()
    {
        new SignReward[]{new SignReward (Enums.Reward.Credits, 10000),new SignReward(Enums.Reward.PremiumCredits, 10),new SignReward(Enums.Reward.Credits,20000),new SignReward (Enums.Reward.PremiumCredits,20),new SignReward (Enums.Reward.Credits,40000),new SignReward(Enums.Reward.PremiumCredits,30),new SignReward (Enums.Reward.Car,5)},
        new SignReward[]{new SignReward (Enums.Reward.Credits, 20000),new SignReward(Enums.Reward.PremiumCredits, 20),new SignReward(Enums.Reward.Credits,40000),new SignReward (Enums.Reward.PremiumCredits,30),new SignReward (Enums.Reward.Credits,60000),new SignReward(Enums.Reward.PremiumCredits,50),new SignReward (Enums.Reward.PremiumCredits,100)}
    };
    public static SigninPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SigninPanel>();
            }

            return instance;
        }
    }

	// Use this for initialization
	void OnEnable ()
    {
        // After the first week, every later week reuses row 1.
        currentWeek = PlayerProgression.ClaimedFirstWeek ? 1 : 0;
        DateTime currentTime = DateTime.Now;
        // Positive once the stored opening time has passed. Signing in on Monday sets the opening
        // to Tuesday 00:00. Returning Tuesday at 15:00 gives 15 hours and keeps the streak.
        // Returning Wednesday at 09:00 gives 33 hours, over one day, so the streak resets below.
        TimeSpan nextSignTimeState = currentTime.Subtract(PlayerProgression.NextSignRefreshTime);
        if (nextSignTimeState.TotalSeconds > 0)
        {
            EnableSignButton();
            // A week with all seven days claimed also restarts at day 0. In the second row this
            // repeats the same rewards.
            if (nextSignTimeState.TotalDays > 1 || PlayerProgression.CurrentSigninDay >= 7)
            {
                PlayerProgression.CurrentSigninDay = 0;
            }
        }
        else
        {
            DisableSignButton();
        }
        RefreshRewards();
        // The share board and its once-a-second icon refresh exist only when VkSDK.OpenAd is set;
        // otherwise the board is hidden and nothing repeats.
        if (VkSDK.OpenAd)
        {
            transform.FindChild("Share Board").gameObject.SetActive(true);
            RefreshForbbidenIcon();
            InvokeRepeating("RefreshForbbidenIcon", 0, 1);
        }
        else
        {
            transform.FindChild("Share Board").gameObject.SetActive(false);
        }
	}

    protected void OnDisable()
    {
        CancelInvoke("RefreshForbbidenIcon");
    }

    public void RefreshForbbidenIcon()
    {
        watchAdDeniedIcon.SetActive(!CanShareReward());
    }

    private void EnableSignButton()
    {
        transform.FindChild("Reward Board/Sign in Button").GetComponent<Button>().Disabled = false;
        transform.FindChild("Reward Board/Sign in Button/sprite object/sprite").GetComponent<SpriteRenderer>().color = Color.white;
        SetText(false);
    }
    private void DisableSignButton()
    {
        transform.FindChild("Reward Board/Sign in Button").GetComponent<Button>().Disabled = true;
        transform.FindChild("Reward Board/Sign in Button/sprite object/sprite").GetComponent<SpriteRenderer>().color = Color.gray;
        SetText(true);
    }

    private void SetText(bool signed)
    {
        transform.FindChild("Reward Board/Sign in Button/sprite object/signed_text").gameObject.SetActive(signed);
        transform.FindChild("Reward Board/Sign in Button/sprite object/signin_text").gameObject.SetActive(!signed);
    }

    private void RefreshRewards()
    {
        // The fixed bounds 2 and 7 require rewardObjects to hold at least two weeks with at least
        // seven objects each.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                if (i == currentWeek)
                {
                    rewardObjects[i].signRewardObjs[j].SetActive(true);
                    // Days with an index below CurrentSigninDay count as claimed. Example: with
                    // CurrentSigninDay 3, days 0 to 2 get their check.
                    rewardObjects[i].signRewardObjs[j].transform.FindChild("check").gameObject.SetActive(j < PlayerProgression.CurrentSigninDay); 
                }
                else
                {
                    rewardObjects[i].signRewardObjs[j].SetActive(false);
                }
            }
        }
    }

    public void SignButtonClick()
    {
        DisableSignButton();
        // CurrentSigninDay is read before the increment below, so the reward and the check belong
        // to the day being claimed now. It must be below 7, which OnEnable's reset ensures
        // whenever it opens the button.
        SignReward signReward = GetSigninRewardItem(PlayerProgression.CurrentSigninDay);
        GetSigninReward(signReward);
        Transform signItemTransform = rewardObjects[currentWeek].signRewardObjs[PlayerProgression.CurrentSigninDay].transform;
        signItemTransform.FindChild("check").gameObject.SetActive(true);
        star_Particle.transform.position = signItemTransform.position;
        star_Particle.Play();

        PlayerProgression.CurrentSigninDay++;
        PlayerProgression.TotalSigninDay++;
        // The next opening is the coming local midnight, not 24 hours from now. Claiming at 23:50
        // opens again ten minutes later, at 00:00.
        DateTime currentTime = DateTime.Now.AddDays(1);
        PlayerProgression.NextSignRefreshTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 0, 0, 0);

        //记录玩家签到完成的日期
        BellariaUtils.SavePlayerData();
    }

    public void GetSigninReward(SignReward reward)
    {
        switch (reward.Type)
        {
            case Enums.Reward.Booster:
                GameInfo.BoostCount += reward.Value;
                break;
            case Enums.Reward.Spring:
                GameInfo.SpringCount += reward.Value;
                break;
            case Enums.Reward.Gas:
                PlayerProgression.Fuel += reward.Value;
                break;
            case Enums.Reward.Credits:
                BellariaUtils.AddCredits(reward.Value);
                break;
            case Enums.Reward.PremiumCredits:
                BellariaUtils.AddPremiumCredits(reward.Value);
                break;
            case Enums.Reward.Car:
                // Value indexes PlayerProgression.Vehicles here. Setting ClaimedFirstWeek makes
                // later enables use the second reward row.
                PlayerProgression.Vehicles[reward.Value].Bought = true;
                PlayerProgression.ClaimedFirstWeek = true;
                break;
            default:
                break;
        }
        // The icon is forced on after any reward. Sign-in is now closed, so CanShareReward is
        // false and the repeating refresh keeps the icon on.
        watchAdDeniedIcon.SetActive(true);
    }

    public SignReward GetSigninRewardItem(int day)
    {
        return SignRewards[currentWeek][day];
    }

    public bool CanSignin()
    {
        return (DateTime.Now.Subtract(PlayerProgression.NextSignRefreshTime).TotalSeconds > 0);
    }

    public bool CanShareReward()
    {
        DateTime currentTime = DateTime.Now;
        TimeSpan cd = currentTime.Subtract(PlayerProgression.NextShareRewardRefreshTime);
        // Sharing requires that today's sign-in is still open, the share cooldown has passed and
        // an ad is available. It is also refused in the second-row week once all seven days are
        // claimed.
        return CanSignin() && cd.TotalSeconds > 0 && VkSDK.Instance.CanShowAD() && !(currentWeek == 1 && PlayerProgression.CurrentSigninDay == 7);
    }
}
