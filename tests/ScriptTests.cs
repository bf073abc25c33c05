/*
 * Checks single scene scripts after Scene.Build: pedal placement, the scroll camera, sliding, the
 * splash fade, the super dialog and translated texts. Each test starts from the SceneTest reset,
 * advances time with Frames at 0.02 s a frame, and asserts on objects found by path or type. Some
 * tests clear the engine and build again after changing the language.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScriptTests : SceneTest
{
    [Theory]
    [InlineData(1024, 768, "en-US", 4.7f)]
    [InlineData(1920, 1080, "en-US", 3f)]
    [InlineData(1024, 768, "de-DE", 4.7f)]
    public void PedalsMoveFor43ButNot169InAnyCulture(int width, int height, string culture, float gasX)
    {
        Screen.SetResolution(width, height, true);
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        Scene.Build();
        Frames(1);
        Assert.Equal(gasX, Find("Gas").position.x);
        Assert.Equal(-gasX, Find("Break").position.x);
    }

    [Fact]
    public void ScrollCameraFitsTheDrawColliderAndReturnsToOriginWhenDisabled()
    {
        Scene.Build();
        Frames(1);
        ScrollCamera scrollCamera = Object.FindObjectOfType<ScrollCamera>();
        Rect rect = scrollCamera.camera.rect;
        // Rounding to three decimals absorbs float error. The rect is expected to cover the middle
        // 60% of the screen, with a 20% margin on each side.
        Assert.Equal(new[] { 0.2f, 0.2f, 0.6f, 0.6f }, new[] { rect.x, rect.y, rect.width, rect.height }.Select(v => (float)Math.Round(v, 3)));
        scrollCamera.enabled = false;
        // Disabling alone is expected to put the camera back at z 0, without stepping a frame.
        Assert.Equal(0f, scrollCamera.transform.position.z);
    }

    [Fact]
    public void ShareDialogIsFoundInTheScene()
    {
        Scene.Build();
        Assert.Same(GameObject.Find("Share Dialog"), ShareDialog.Instance.gameObject);
    }

    [Fact]
    public void SlidableSlidesInFrom50To0()
    {
        Scene.Build();
        Slidable slidable = Object.FindObjectOfType<Slidable>();
        slidable.StartSlide(Enums.Direction.Left);
        // StartSlide places it at x 50 at once, and 30 frames (0.6 s) bring it to within 0.01 of
        // 0.
        Assert.Equal(50f, slidable.transform.localPosition.x);
        Frames(30);
        Assert.InRange(slidable.transform.localPosition.x, -0.01f, 0f);
    }

    [Fact]
    public void SlideOutIsDestroyedOnceOutOfViewOnlyWhileSliding()
    {
        Scene.Build();
        SlideOut slideOut = Object.FindObjectOfType<SlideOut>();
        Frames(1);
        slideOut.transform.position = new Vector3(100, 0, 0);
        Frames(1);
        // Out of view but not sliding, it survives a frame. While sliding it moves right and is
        // gone after 50 more frames, which the null comparison reports.
        Assert.False(slideOut == null);
        slideOut.transform.position = Vector3.zero;
        slideOut.IsSliding = true;
        Frames(10);
        Assert.True(slideOut.transform.position.x > 0);
        Frames(50);
        Assert.True(slideOut == null);
    }

    [Fact]
    public void SplashFadesFromBlackToWhiteAfterItsDelay()
    {
        Scene.Build();
        Material material = Find("Splash").GetComponent<Renderer>().material;
        // The splash is still black after 20 frames (0.4 s), part-way through its fade at 0.8 s
        // and fully white by 1.8 s.
        Frames(20);
        Assert.Equal(new Color(0, 0, 0), material.GetColor("_Color"));
        Frames(20);
        Assert.InRange(material.GetColor("_Color").r, 0.1f, 0.9f);
        Frames(50);
        Assert.Equal(Color.white, material.GetColor("_Color"));
    }

    [Fact]
    public void SuperDialogHidesAtStartAndShowsAndHides()
    {
        Scene.Build();
        Frames(1);
        SuperDialog dialog = Object.FindObjectOfType<SuperDialog>();
        Func<bool[]> shown = () => new[] { Find("Super Dialog/Background").GetComponent<Renderer>().enabled, Find("Super Dialog/Close Button").GetComponent<Collider2D>().enabled,
            Find("Super Dialog/Title").GetComponent<Renderer>().enabled, Find("Super Dialog/Notification").GetComponent<NotificationAnimation>().enabled };
        // After the first frame the background, the close button's collider, the title and the
        // notification animation are all off. Show turns them all on within 5 frames and scales
        // the notification away from 1, while Hide turns them off with no frame stepped.
        Assert.All(shown(), Assert.False);
        dialog.Show();
        Frames(5);
        Assert.All(shown(), Assert.True);
        Assert.NotEqual(1f, Find("Super Dialog/Notification").localScale.x);
        dialog.Hide();
        Assert.All(shown(), Assert.False);
    }

    [Fact]
    public void TranslatableTextsFollowTheSystemLanguageAndFont()
    {
        Scene.Build();
        TextMesh text = Find("Stars/Special Delivery Text").GetComponent<TextMesh>();
        Assert.Equal("Special delivery", text.text);
        // The English text uses FontManager's font, and the renderer shares that font's material.
        Assert.Same(FontManager.instance.GetFont(), text.font);
        Assert.Same(text.font.material, text.GetComponent<Renderer>().material);

        Engine.Clear();
        // Switching to Russian needs a cleared engine and another Translatable.Init before
        // building.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Translatable.Init();
        Scene.Build();
        Assert.Equal("Особая доставка", Find("Stars/Special Delivery Text").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void TranslatableWithAnEmptyKeyKeepsItsTextAndSetTextClearsIt()
    {
        Scene.Build();
        GameObject label = new GameObject("Label");
        // The label is inactive when the Translatable is added, so its text can be set first. With
        // an empty key that text is kept.
        label.SetActive(false);
        Translatable translatable = label.AddComponent<Translatable>();
        label.GetComponent<TextMesh>().text = "kept";
        label.SetActive(true);
        Assert.Equal("kept", label.GetComponent<TextMesh>().text);
        // Key "UI.SignIn" with suffix "!" and true gives "SIGN IN!". An empty key with a suffix
        // clears the text instead of showing the suffix.
        translatable.SetText("UI.SignIn", "!", true);
        Assert.Equal("SIGN IN!", label.GetComponent<TextMesh>().text);
        translatable.SetText("", "!");
        Assert.Equal("", label.GetComponent<TextMesh>().text);
    }
}
