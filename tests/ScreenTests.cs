/*
 * Tests for the splash, slideshow, code, menu, quality, view, level and shop scripts, each run
 * through Host, which steps frames, advances time, fakes the mouse and reports the loaded scene.
 * Each test creates components with Add or the Scenes and Menu helpers, drives them with
 * Host.Frame, Seconds and Host.SetMouse, then checks Host.Scene, PlayerPrefs values and UI text.
 * PlayerPrefs is the state most tests share: the menu writes defaults and upgrade levels there,
 * and several tests seed keys before creating the component, so seeding must come first. The Shop
 * helper prepares the three-item shop used by the last two tests.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void SplashLoadsKtAfterSixSecondsOrAtAPress()
    {
        Add<pressgo>();
        // Waiting 5.9 s and then 0.2 s brackets the six-second mark: the scene must still be
        // "test" just before it and "kt" just after.
        Seconds(5.9f);
        Assert.Equal("test", Host.Scene);
        Seconds(0.2f);
        Assert.Equal("kt", Host.Scene);
        // Host.Reset starts over on a scene named "intro", so the press path is checked without
        // the timer having run out.
        Host.Reset("intro");
        Add<pressgo>();
        Host.SetMouse(true, default);
        Host.Frame();
        Assert.Equal("kt", Host.Scene);
    }

    [Fact]
    public void FigureCountsUpToMaxThenDownSwappingQuadsForLines()
    {
        var figure = Add<Camera>().gameObject.AddComponent<songbbgltry1>();
        figure.min = 4;
        // Setting polysbsphere1 to max makes the count start at 8.
        figure.max = figure.polysbsphere1 = 8;
        figure.bianhuak = 3;
        var counts = "";
        for (int i = 0; i < 6; i++)
        {
            Host.Frame();
            // Each frame appends half the recorded GL vertex count plus q for quads or l for
            // lines.
            counts += Host.GLVertices.Count / 2 + (Host.GLMode == GL.QUADS ? "q " : "l ");
        }
        // With step 3 the count goes 8→5→2, turns below min 4 to 5→8, then turns at max and falls
        // to 5→2; quads replace lines once the count leaves max.
        Assert.Equal("5l 2l 5l 8l 5q 2q ", counts);
        Assert.Equal(HideFlags.HideAndDontSave, Host.GLMaterial.hideFlags);
        Assert.Contains("Press anywhere", Host.GuiLabel);
        // The label's rectangle must end exactly at the 1920 by 1080 corner.
        Assert.Equal(1920, Host.GuiLabelRect.x + Host.GuiLabelRect.width);
        Assert.Equal(1080, Host.GuiLabelRect.y + Host.GuiLabelRect.height);
        Host.SetMouse(true, default);
        Host.Frame();
        Assert.Equal("kt", Host.Scene);
    }

    [Fact]
    public void SlideshowShowsEachImageAtItsTime()
    {
        var show = Add<ImageSlideshow>();
        show.Images = new[] { new Texture(), new Texture(), new Texture(), new Texture() };
        show.shoowimg = new float[] { 0, 1, 2, 3 };
        // At 0.1 s no texture is set even though the first time is 0; after each further second,
        // images 1 to 3 appear in order.
        Seconds(0.1f);
        Assert.Null(show.SlideImage.texture);
        for (int i = 1; i < 4; i++)
        {
            Seconds(1);
            Assert.Same(show.Images[i], show.SlideImage.texture);
        }
    }

    [Fact]
    public void CodeScreenRefusesAWrongOrEmptyCode()
    {
        var gate = Add<CodeVerifier>();
        Host.Frame();
        // The date is joined from plain ints, so month and day carry no leading zeros.
        Assert.Equal(DateTime.Now.Year + "年" + DateTime.Now.Month + "月" + DateTime.Now.Day + "日", gate.DateText.text);
        // A wrong code and an empty one must both give the same red message after two seconds and
        // leave the scene unchanged.
        foreach (var code in new[] { "12345", "" })
        {
            gate.CodeInput.text = code;
            gate.VerifyCode();
            Seconds(2);
            Assert.Equal("功能码错误或过期，", gate.ResultText.text);
            Assert.Equal(new Color(1, 0, 0), gate.ResultText.color);
            Assert.Equal("test", Host.Scene);
        }
    }

    [Fact]
    public void MenuSavesDefaultsFollowsSlidersAndOpensTheTutorialOnce()
    {
        var menu = Scenes.Menu();
        Host.Frame();
        // From the default scene the first frame moves to paodu4; the menu made after Host.Reset
        // to pdkt2 stays there.
        Assert.Equal("paodu4", Host.Scene);
        Assert.Equal(new[] { 7, 1, 0.7f }, new[] { PlayerPrefs.GetFloat("lmd"), PlayerPrefs.GetFloat("siz"), PlayerPrefs.GetFloat("aph") });
        Assert.Equal(new[] { 1, 1, 100 }, new[] { PlayerPrefs.GetInt("hjb"), PlayerPrefs.GetInt("coinscale"), PlayerPrefs.GetInt("xxdd") });
        Assert.Equal("等级越高，金币获得越快，当前等级：1", menu.CoinLevelText.text);
        Assert.Equal("升级 需要150个金币", menu.CoinUpgradeCostText.text);
        Assert.Equal("开始游戏时的血量，当前为：100", menu.HealthText.text);
        // tdlucky is (year + day of year) mod 10 plus 17, so it lies in 17 to 26; a sum ending in
        // 3 gives 20.
        Assert.Equal((DateTime.Now.Year + DateTime.Now.DayOfYear) % 10 + 17, PlayerPrefs.GetInt("tdlucky"));
        Host.Reset("pdkt2");
        menu = Scenes.Menu();
        Host.Frame();
        // Sliders set between two frames must reach PlayerPrefs, the canvas alpha and scale, and
        // the preview colour by the next frame.
        menu.MusicSlider.value = 5;
        menu.sizs.value = 1.5f;
        menu.aphs.value = 0.4f;
        menu.RedSlider.value = 1;
        Host.Frame();
        Assert.Equal("pdkt2", Host.Scene);
        Assert.Equal(new[] { 5, 1.5f }, new[] { PlayerPrefs.GetFloat("lmd"), PlayerPrefs.GetFloat("siz") });
        Assert.Equal(0.4f, menu.SettingsCanvas.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1.5f, menu.SettingsCanvas.GetComponent<CanvasScaler>().scaleFactor);
        Assert.Equal(new Color(1, 0, 0), menu.PreviewObject.GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void OfflineHoursPayTheHourlyRate()
    {
        PlayerPrefs.SetInt("coin", 2500);
        PlayerPrefs.SetInt("hjb", 2000);
        // Hours counted from DateTime.MinValue fit in an int, the form coinget is stored in.
        var hour = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerHour);
        // Five hours away at the hjb rate of 2000 per hour pays 10000, and 2500 + 10000 = 12500.
        PlayerPrefs.SetInt("coinget", hour - 5);
        var menu = Menu();
        Assert.Equal("你离开时获得了10000个金币", menu.getcoin3.text);
        Assert.Equal("12500", menu.cointext.text);
        Assert.Equal(hour, PlayerPrefs.GetInt("coinget"));
        // The offline upgrade here costs the current rate: 12500 − 2000 = 10500.
        menu.UpgradeOfflineIncome();
        Assert.Equal(10500, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void OfflineGapOver100000HoursOrBackInTimePaysNothing()
    {
        Menu();
        // The first Menu call stores an hour; moving it back 100001 hours at 1000 per hour would
        // pay about 100 million, yet nothing may be paid.
        PlayerPrefs.SetInt("coinget", PlayerPrefs.GetInt("coinget") - 100001);
        PlayerPrefs.SetInt("hjb", 1000);
        Menu();
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        // Five hours are added to whatever hour the previous call left stored, and again nothing
        // may be paid.
        PlayerPrefs.SetInt("coinget", PlayerPrefs.GetInt("coinget") + 5);
        Menu();
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void CoinsOver110MillionMove100MillionToTheBank()
    {
        // 287654321 exceeds 110 million, so 100 million moves to the bank, leaving 187654321; that
        // is still over, so a second move leaves 87654321 and raises coinb from 4 to 6.
        PlayerPrefs.SetInt("coin", 287654321);
        PlayerPrefs.SetInt("coinb", 4);
        var menu = Menu();
        Host.Frame();
        Assert.Equal(6, PlayerPrefs.GetInt("coinb"));
        Assert.Equal(87654321, PlayerPrefs.GetInt("coin"));
        Assert.Equal(87654321, menu.coin);
    }

    [Fact]
    public void UpgradesPayWhenRichAndSayNotEnoughWhenShort()
    {
        PlayerPrefs.SetInt("coin", 151);
        PlayerPrefs.SetInt("coinb", 1);
        var menu = Menu();
        // 151 coins pay the 150 multiplier upgrade, leaving 1; the offline upgrade then costs the
        // rate of 1, leaving 0 and raising hjb by 1000 to 1001.
        menu.UpgradeCoinMultiplier();
        Assert.Equal(2, PlayerPrefs.GetInt("coinscale"));
        menu.UpgradeOfflineIncome();
        Assert.Equal(1001, PlayerPrefs.GetInt("hjb"));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        // The health upgrade is paid from coinb: 1 becomes 0 and xxdd rises from 100 to 200.
        menu.UpgradeHealth();
        Assert.Equal(new[] { 200, 0 }, new[] { PlayerPrefs.GetInt("xxdd"), PlayerPrefs.GetInt("coinb") });
        // With no coins or coinb left, each upgrade only rewrites its cost text; the multiplier
        // now costs 300 at level 2.
        menu.UpgradeCoinMultiplier();
        menu.UpgradeOfflineIncome();
        menu.UpgradeHealth();
        Assert.Equal("金币不足，需要300个金币", menu.CoinUpgradeCostText.text);
        Assert.Equal("金币不足，需要1001个金币", menu.OfflineUpgradeCostText.text);
        Assert.Equal("亿币不足，需要101个亿币", menu.HealthUpgradeCostText.text);
        Assert.Equal(new[] { 2, 1001, 200 }, new[] { PlayerPrefs.GetInt("coinscale"), PlayerPrefs.GetInt("hjb"), PlayerPrefs.GetInt("xxdd") });
    }

    [Fact]
    public void MenuButtonsWriteTheRunValuesAndLoadTheirScenes()
    {
        var menu = Menu();
        menu.MusicSlider.value = 5;
        // Starting the run writes the music slider to lmd before switching to paodu2.
        menu.loadtopaodu();
        Assert.Equal(5, PlayerPrefs.GetFloat("lmd"));
        Assert.Equal("paodu2", Host.Scene);
        menu.LoadTestLevel();
        Assert.Equal("测试", PlayerPrefs.GetString("ld"));
        Assert.Equal(1, PlayerPrefs.GetInt("iscs"));
        menu.minigame01();
        Assert.Equal(200, PlayerPrefs.GetInt("m01speed"));
        var games = new Action[] { menu.minigame01, menu.minigame02, menu.minigame03, menu.minigame04, menu.minigame05 };
        for (int i = 0; i < 5; i++)
        {
            // Clearing PlayerPrefs before each button means every check sees only that button's
            // writes.
            PlayerPrefs.DeleteAll();
            games[i]();
            Assert.Equal(i + 1, PlayerPrefs.GetInt("isminigame"));
            Assert.StartsWith("创新跑毒-", PlayerPrefs.GetString("ld"));
            Assert.Equal(10, PlayerPrefs.GetInt("sz"));
        }
        menu.gotochuangyipaodu();
        Assert.Equal(35, menu.s1.value);
        menu = Menu();
        menu.loadtoshop();
        // The fade background is opaque at once, and the shop scene loads between 0.9 s and 1.1 s
        // later.
        Assert.Equal(1, Host.Alpha(menu.FadeBackground));
        Seconds(0.9f);
        Assert.Equal("pdkt2", Host.Scene);
        Seconds(0.2f);
        Assert.Equal("shop", Host.Scene);
        // With l at 41 a new menu goes straight to paodujy and sets the time scale to 0.1.
        PlayerPrefs.SetInt("l", 41);
        Menu();
        Assert.Equal("paodujy", Host.Scene);
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void SliderAndDragMoveTheCameraRig()
    {
        var menu = Menu();
        menu.s1.value = -40;
        Host.Frame();
        // A slider value of −40 puts the rig at (−30, −16, −40); at 5, with the mouse just pressed
        // at x 100, it sits at (5, 4, −10).
        Assert.Equal(new Vector3(-30, -16, -40), menu.ca.transform.position);
        menu.s1.value = 5;
        Host.SetMouse(true, new Vector3(100, 0, 0));
        Host.Frame();
        Assert.Equal(new Vector3(5, 4, -10), menu.ca.transform.position);
        Host.SetMouse(true, new Vector3(292, 0, 0));
        Host.Frame();
        // Dragging 192 pixels right while held raises the slider from 5 to about 15; Near allows
        // for float rounding.
        Near(15, menu.s1.value);
    }

    [Fact]
    public void QualityLevelsSwitchPostProcessing()
    {
        var effects = Scenes.MainCamera().GetComponent<PostProcessingBehaviour>();
        var quality = Add<QualityMenu>();
        Host.Frame();
        // The first frame applies quality level 4 and saves it as hz; level 5 enables
        // post-processing, level 2 disables it and saves 2.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(4, PlayerPrefs.GetInt("hz"));
        quality.ApplyQualityLevel5();
        Assert.True(effects.enabled);
        quality.ApplyQualityLevel2();
        Assert.False(effects.enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("hz"));
    }

    [Fact]
    public void ViewModeStartsThirdPersonAndToggles()
    {
        var view = Add<rencinkt>();
        Host.Frame();
        // The mode defaults to 3, and each changerc call flips between 3 and 1, the text following
        // on the next frame.
        Assert.Equal(3, PlayerPrefs.GetInt("rc"));
        Assert.Equal("现在是第3人称", view.ViewModeText.text);
        view.changerc();
        Host.Frame();
        Assert.Equal("现在是第1人称", view.ViewModeText.text);
        view.changerc();
        Assert.Equal(3, PlayerPrefs.GetInt("rc"));
    }

    [Fact]
    public void LevelPicksItsChallengeAndSavesTheRunValues()
    {
        PlayerPrefs.SetInt("jb", 12);
        var level = Add<levelinkt>();
        // jb 12 shows Level2 and reads index 2, putting type 3, strength 4 and value 9 into xj1 to
        // xj3.
        level.ChallengeTypes = new[] { 0, 0, 3 };
        level.ChallengeStrengths = new[] { 0, 0, 4 };
        level.ChallengeValues = new[] { 0, 0, 9 };
        Host.Frame();
        Assert.Equal("Level2", level.levelshow.text);
        Assert.Equal("水位上涨 强度4", level.ChallengeText.text);
        Assert.Equal("水位上涨强度4", PlayerPrefs.GetString("ld"));
        Assert.Equal(new[] { 3, 4, 9 }, new[] { PlayerPrefs.GetInt("xj1"), PlayerPrefs.GetInt("xj2"), PlayerPrefs.GetInt("xj3") });
        // The level also writes sw 4, rx 5, sz 10, fd6 10 and xz7 0.
        Assert.Equal(new[] { 4, 5, 10, 10, 0 }, new[] { PlayerPrefs.GetInt("sw"), PlayerPrefs.GetInt("rx"), PlayerPrefs.GetInt("sz"), PlayerPrefs.GetInt("fd6"), PlayerPrefs.GetInt("xz7") });
        PlayerPrefs.SetInt("jb", 3);
        level = Add<levelinkt>();
        // One array serves all three lists; jb 3 is saved back as 7, shows Level1 and gives type 2
        // at strength 2.
        level.ChallengeTypes = level.ChallengeStrengths = level.ChallengeValues = new[] { 0, 2 };
        Host.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("jb"));
        Assert.Equal("Level1", level.levelshow.text);
        Assert.Equal("更多障碍 强度2", level.ChallengeText.text);
    }

    /// <summary>
    /// Builds a three-item shop whose first entry has no name and costs 0, scrolls right once and
    /// waits two seconds before returning.
    /// </summary>
    static shopkt Shop()
    {
        var shop = Add<shopkt>();
        shop.havesth = new int[3];
        shop.sthcost = new[] { 0, 100, 500 };
        shop.sthname = new[] { "", "one", "two" };
        shop.sthdetail = new[] { "", "first", "second" };
        shop.SkyboxMaterials = new[] { new Material(null), new Material(null), new Material(null) };
        // jiac1 holds one value per item; using item 2 saves its 2 as jc.
        shop.jiac1 = new[] { 0, 0.5f, 2 };
        shop.ScrollSlider.maxValue = 10;
        shop.ScrollRight();
        Seconds(2);
        return shop;
    }

    [Fact]
    public void ShopScrollsBuysUsesAndPreviews()
    {
        PlayerPrefs.SetInt("coin", 1000);
        var shop = Shop();
        shop.ScrollRight();
        Seconds(1);
        // After the further scroll the shop shows item 2, whose texts and skybox are checked.
        Assert.Equal(new[] { "two", "second", "售价：500" }, new[] { shop.sthnamet.text, shop.sthdetailt.text, shop.sthcostt.text });
        Assert.Same(shop.SkyboxMaterials[2], RenderSettings.skybox);
        shop.BuyItem();
        shop.UseItem();
        Host.Frame();
        // Buying for 500 from 1000 leaves 500 and marks havesth2 owned, and using the item saves 2
        // as used.
        Assert.Equal(new[] { 500, 1, 2 }, new[] { PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("havesth2"), PlayerPrefs.GetInt("used") });
        Assert.Equal(2, PlayerPrefs.GetFloat("jc"));
        // A preview created afterwards must put the used item's material on its renderer.
        var preview = Add<shoppf1>();
        preview.PreviewMaterials = shop.SkyboxMaterials;
        preview.PreviewRenderer.AddComponent<MeshRenderer>();
        Host.Frame();
        Assert.Same(shop.SkyboxMaterials[2], preview.PreviewRenderer.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void ShopSellsOnlyWhenCoinsExceedThePrice()
    {
        PlayerPrefs.SetInt("coin", 500);
        var shop = Shop();
        // With 500 coins the purchase fails: coin and havesth2 keep their values.
        shop.BuyItem();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("havesth2"));
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
    }
}
