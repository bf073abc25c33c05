/*
 * Child creates each named object and parents it. Text adds a text object that stays plain without
 * a key or carries a Translatable with one. Build calls these helpers in a fixed order and sets
 * fields on each component right after adding it. Because nothing wakes while the root is off,
 * every such field is in place before any Awake or OnEnable reads it. Program finds these objects
 * by their paths under "Scene", so renaming or moving a child breaks its lookups.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the objects that the game's scene holds, under the names the scripts look up, with
/// their fields wired and blank art. They are built under an inactive root that is turned on at
/// the end, as the engine does when it loads a scene.
/// </summary>
public static class Scene
{
    public static GameObject Build()
    {
        GameObject root = new GameObject("Scene");
        root.SetActive(false);

        GameObject cameraObject = Child(root, "Main Camera");
        // The tag lets Camera.main find this camera, which Engine.Step uses to decide when
        // renderers leave the view.
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        BoxCollider2D drawArea = Child(root, "Draw Area").AddComponent<BoxCollider2D>();
        // A box 8 by 6 world units in size.
        drawArea.size = new Vector2(8, 6);
        cameraObject.AddComponent<ScrollCamera>().SetDrawCollider(drawArea, new Vector3(0, 0, -10));

        // Gas goes on the right and Break on the left, both at y -4; Program prints their
        // positions after ScreenResolutionControl has run.
        Child(root, "Gas").transform.position = new Vector3(3, -4, 0);
        Child(root, "Break").transform.position = new Vector3(-3, -4, 0);
        Child(root, "Resolution Control").AddComponent<ScreenResolutionControl>();

        // FontManager.instance finds this component with FindObjectOfType once the root is active.
        Child(root, "Font Manager").AddComponent<FontManager>().Font = new Font { name = "Blank Font" };
        UIManagerGame uiManager = Child(root, "UI Manager").AddComponent<UIManagerGame>();
        uiManager.NoDamageIcon = new Sprite { name = "No Damage Icon" };
        uiManager.BallSackIcon = new Sprite { name = "Ball Sack Icon" };
        // This is a static field, so it takes effect at once even though the scene is still off.
        // It holds a done Completed objective, an open FastTime and a BallSack, and no NoDamage
        // objective.
        GameInfo.CurrentCheckpointData = new CheckpointData { Objectives = { new Completed { Done = true }, new FastTime(), new BallSack() } };

        Child(root, "Share Dialog").AddComponent<ShareDialog>();

        ShopDialog shop = Child(root, "Shop Dialog").AddComponent<ShopDialog>();
        // A null key gives a plain TextMesh with no Translatable, so this text is left to the shop
        // script.
        shop.gemADText = Text(shop.gameObject, "Gem AD Text", null);
        shop.coinADText = Text(shop.gameObject, "Coin AD Text", null);
        shop.gemAdForbbidenIcon = Child(shop.gameObject, "Gem AD Forbidden Icon");
        shop.coinAdForbbidenIcon = Child(shop.gameObject, "Coin AD Forbidden Icon");
        GameObject shopButton = Child(root, "Shop Button");
        shopButton.AddComponent<ShopAdNotice>().noticeObject = Child(shopButton, "Notice");

        ShopPanelIngame shopIngame = Child(root, "Shop Panel Ingame").AddComponent<ShopPanelIngame>();
        shopIngame.gemADText = Text(shopIngame.gameObject, "Gem AD Text", null);
        shopIngame.coinADText = Text(shopIngame.gameObject, "Coin AD Text", null);
        shopIngame.gemAdForbbidenIcon = Child(shopIngame.gameObject, "Gem AD Forbidden Icon");
        shopIngame.coinAdForbbidenIcon = Child(shopIngame.gameObject, "Coin AD Forbidden Icon");

        GameObject panel = Child(root, "Signin Panel");
        GameObject rewardBoard = Child(panel, "Reward Board");
        GameObject signButton = Child(rewardBoard, "Sign in Button");
        // Button sends this message up through Reward Board and Signin Panel to the root, so the
        // SigninPanel added below receives the click.
        signButton.AddComponent<Button>().Message = "SignButtonClick";
        GameObject spriteObject = Child(signButton, "sprite object");
        Child(spriteObject, "sprite").AddComponent<SpriteRenderer>();
        Text(spriteObject, "signed_text", "UI.Signed");
        Text(spriteObject, "signin_text", "UI.SignIn");
        SigninPanel signin = panel.AddComponent<SigninPanel>();
        signin.watchAdDeniedIcon = Child(Child(panel, "Share Board"), "Denied Icon");
        signin.star_Particle = Child(panel, "Star Particle").AddComponent<ParticleSystem>();
        signin.rewardObjects = new List<SignRewardObjList>();
        // Two weeks, 0 and 1, matching the week row Program picks from ClaimedFirstWeek.
        for (int week = 0; week < 2; week++)
        {
            SignRewardObjList days = new SignRewardObjList();
            GameObject weekObject = Child(rewardBoard, "Week " + week);
            for (int day = 0; day < 7; day++)
            {
                GameObject dayObject = Child(weekObject, "Day " + (day + 1));
                // Days are 2 units apart along x: day index 0 sits at -6 and index 6 at 6.
                dayObject.transform.localPosition = new Vector3(2 * day - 6, 1, 0);
                // Program reads this "check" child's active flag for each day.
                Child(dayObject, "check");
                days.signRewardObjs.Add(dayObject);
            }
            signin.rewardObjects.Add(days);
        }

        Child(root, "Slidable").AddComponent<Slidable>();
        GameObject slideOut = Child(root, "SlideOut");
        slideOut.AddComponent<SpriteRenderer>();
        slideOut.AddComponent<SlideOut>().CurrentDirection = Enums.Direction.Right;
        GameObject splash = Child(root, "Splash");
        splash.AddComponent<SpriteRenderer>();
        splash.AddComponent<SplashFadeIn>().Delay = 0.5f;

        Stars stars = Child(root, "Stars").AddComponent<Stars>();
        stars.SliceTop = Child(stars.gameObject, "Slice Top");
        stars.SliceRight = Child(stars.gameObject, "Slice Right");
        stars.SliceBottom = Child(stars.gameObject, "Slice Bottom");
        Child(stars.SliceBottom, "Icon");
        // Icon is looked up right after it is made, so all three slices and the icon get a
        // SpriteRenderer.
        foreach (GameObject slice in new[] { stars.SliceTop, stars.SliceRight, stars.SliceBottom, stars.SliceBottom.transform.FindChild("Icon").gameObject })
        {
            slice.AddComponent<SpriteRenderer>();
        }
        stars.SpecialDeliveryText = Text(stars.gameObject, "Special Delivery Text", "UI.SpecialDelivery").gameObject;
        // The text starts hidden; Program prints whether this flag was turned on later.
        stars.SpecialDeliveryText.GetComponent<MeshRenderer>().enabled = false;
        stars.Icons = new Sprite[0];

        StatsDialog statsDialog = Child(root, "Stats Dialog").AddComponent<StatsDialog>();
        statsDialog.TabContainer = Child(statsDialog.gameObject, "Tab Container");
        statsDialog.AchievementsContainer = Child(statsDialog.gameObject, "Achievements Container");
        // The Header is the holder's first child, which Program skips when it lists achievement
        // items.
        Child(Child(statsDialog.AchievementsContainer, "Achievements Holder"), "Header");
        GameObject prototype = Child(statsDialog.gameObject, "Achievement Item");
        // An inactive prototype gets no Awake or OnEnable when the root turns on, and neither
        // GameObject.Find nor FindObjectOfType can see it.
        prototype.SetActive(false);
        statsDialog.achievementItemPrototype = prototype.AddComponent<AchievementItem>();
        StatsContainer statsContainer = Child(statsDialog.gameObject, "Stats Container").AddComponent<StatsContainer>();
        statsDialog.StatsContainer = statsContainer.gameObject;
        statsContainer.OverallGameTime = Text(statsContainer.gameObject, "Overall Game Time", null);
        statsContainer.AirTime = Text(statsContainer.gameObject, "Air Time", null);
        statsContainer.MetersTravelled = Text(statsContainer.gameObject, "Meters Travelled", null);
        statsContainer.FrontFlips = Text(statsContainer.gameObject, "Front Flips", null);
        statsContainer.BackFlips = Text(statsContainer.gameObject, "Back Flips", null);
        statsContainer.Deaths = Text(statsContainer.gameObject, "Deaths", null);

        GameObject superDialog = Child(root, "Super Dialog");
        superDialog.AddComponent<SuperDialog>();
        Child(superDialog, "Background").AddComponent<SpriteRenderer>();
        Child(superDialog, "Close Button").AddComponent<BoxCollider2D>();
        Text(superDialog, "Title", "UI.WatchAd");
        Child(superDialog, "Notification").AddComponent<NotificationAnimation>();

        // Turning the root on walks the tree. Each component, in the order it was added, gets
        // Awake then OnEnable before the next one, and a parent's components go before its
        // children's.
        root.SetActive(true);
        return root;
    }

    /// <summary>
    /// The new object is active by its own flag but not in the hierarchy while the root is off.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // A text object; with a key, it is translated.
    private static TextMesh Text(GameObject parent, string name, string key)
    {
        GameObject text = Child(parent, name);
        if (key == null)
        {
            return text.AddComponent<TextMesh>();
        }
        text.AddComponent<Translatable>().Key = key;
        // GetComponent<TextMesh> relies on adding Translatable having also added a TextMesh to the
        // object.
        return text.GetComponent<TextMesh>();
    }
}
