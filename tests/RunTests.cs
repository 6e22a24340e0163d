/*
 * Exercises the running scene and the level-up page end to end. Each test stores its inputs in
 * PlayerPrefs, then builds a fresh scene with Host.Reset and either Scenes.Run, Scenes.LevelUp or
 * a hand-made setup. It advances the game with Host.Frame or Seconds, at one frame per 0.02 s, so
 * one second is 50 frames. It then asserts on component fields, saved values and the scene name.
 * Host.Reset keeps saved values, so anything stored before Run is seen by the new scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : Play
{
    /// <summary>
    /// Every run-scene test goes through here, so tdlucky is always 17 for them. Any other value a
    /// test needs must be stored before the call.
    /// </summary>
    static pdall Run()
    {
        Host.Reset("paodu2");
        PlayerPrefs.SetInt("tdlucky", 17);
        return Scenes.Run();
    }

    /// <summary>
    /// Builds only what levelsongbbingame is expected to find by name: a pl body whose mass is
    /// checked, the wl and wh objects it picks between for wateringame, and a Light on lightingame1
    /// whose intensity is checked.
    /// </summary>
    static levelsongbbingame Setup()
    {
        Host.Reset("paodu2");
        new GameObject("pl").AddComponent<Rigidbody>();
        new GameObject("wl");
        new GameObject("wh");
        var setup = Add<levelsongbbingame>();
        setup.lightingame1.AddComponent<Light>();
        return setup;
    }

    [Fact]
    public void RunSceneFollowsTheLevelAndChallenge()
    {
        // With jb 12 the label reads Level:2, and hz 2 picks wl. The ld text is copied into
        // ChallengeText unchanged.
        PlayerPrefs.SetInt("jb", 12);
        PlayerPrefs.SetString("ld", "重力变化强度30");
        PlayerPrefs.SetInt("xj1", 4);
        PlayerPrefs.SetInt("sz", 30);
        PlayerPrefs.SetInt("hz", 2);
        var setup = Setup();
        Host.Frame();
        Assert.Equal("Level:2", setup.showlevel.text);
        Assert.Equal("重力变化强度30", setup.ChallengeText.text);
        Assert.Equal("wl", setup.wateringame.name);
        Near(3, setup.Player.GetComponent<Rigidbody>().mass);
        // Run resets the scene, so the new hz 4 now picks wh. isminigame 5 is expected to darken
        // everything: light, ambient and reflection intensity all at zero, and darksky as the
        // skybox.
        PlayerPrefs.SetInt("hz", 4);
        PlayerPrefs.SetInt("xj1", 1);
        PlayerPrefs.SetInt("xj2", 2);
        PlayerPrefs.SetInt("isminigame", 5);
        setup = Run().GetComponent<levelsongbbingame>();
        Seconds(1);
        Assert.Equal("wh", setup.wateringame.name);
        // A forward vector with y = -sin 6° means the light is tilted 6 degrees below the horizon.
        Near(-Mathf.Sin(6 * Mathf.PI / 180), (setup.lightingame1.transform.rotation * Vector3.forward).y, 0.001f);
        Assert.Equal(new[] { 0f, 0, 0 }, new[] { setup.lightingame1.GetComponent<Light>().intensity, RenderSettings.ambientIntensity, RenderSettings.reflectionIntensity });
        Assert.Same(setup.darksky, RenderSettings.skybox);
    }

    [Fact]
    public void PlayerSpeedsUpSteersJumpsFromGroundAndLaysRoad()
    {
        PlayerPrefs.SetFloat("lmd", 7);
        PlayerPrefs.SetInt("jb", 7);
        var run = Run();
        var body = run.GetComponent<Rigidbody>();
        // Space is held before any ground contact, so after a second the body must still have no
        // upward speed.
        Host.SetKey(KeyCode.Space, true);
        Seconds(1);
        Assert.Equal(0, body.velocity.y);
        var speed = body.velocity.z;
        // Sending OnTriggerStay with the player's own collider is how the test marks the player as
        // grounded. The next frame, with Space and D held, must lift it and push it right.
        run.gameObject.SendMessage("OnTriggerStay", run.GetComponent<Collider>());
        Host.SetKey(KeyCode.D, true);
        Host.Frame();
        Assert.True(body.velocity.y > 0 && body.velocity.x > 0);
        Host.SetKey(KeyCode.Space, false);
        Host.SetKey(KeyCode.D, false);
        // Three seconds with the keys released must still raise the forward speed above the value
        // read after the first second.
        Seconds(3);
        Assert.True(body.velocity.z > speed);
        var z = run.transform.position.z;
        Near(z, run.ProgressBar.value, 0.5f);
        Assert.Equal(z.ToString(), run.DistanceLabel.text);
        // Road copies must lie every 45 units from 0 with no gaps. For z = 100 the count must be
        // 3, giving roads at 0, 45 and 90, since 100 - 135 = -35 lies in [-45, 1] and 100 - 90 =
        // 10 does not.
        var roads = Host.Objects.Where(o => o.name.StartsWith("road") && o.name.EndsWith("(Clone)")).Select(o => o.transform.position.z).ToList();
        Assert.Equal(Enumerable.Range(0, roads.Count).Select(i => i * 45f), roads);
        Assert.InRange(z - 45 * roads.Count, -45, 1);
        // Field of view follows 35 + 2 × forward speed, within 1.5. At speed 30 that would be 95,
        // but it is expected at 90, so the value is capped.
        Near(35 + 2 * body.velocity.z, run.FollowCamera.fieldOfView, 1.5f);
        body.velocity = new Vector3(0, 0, 30);
        Seconds(2);
        Assert.Equal(90, run.FollowCamera.fieldOfView);
    }

    [Fact]
    public void TrophyGoalPaysOnceAndRushesTheZone()
    {
        // The extra frame lets the run start at z 0 before the jump to 201. A full second past the
        // mark must raise jb from 2 to 12 only once, not every frame.
        PlayerPrefs.SetInt("jb", 2);
        var run = Run();
        var coins = run.GetComponent<coiningame>();
        Host.Frame();
        run.transform.position = new Vector3(0, 0, 201);
        Seconds(1);
        Assert.Equal(12, PlayerPrefs.GetInt("jb"));
        Assert.Equal(8 * 4, coins.coinn);
        Assert.Equal("奖杯提升 当前奖杯：9", run.wint1.text);
        // Passing the goal also changes the dqq zone's speedmore and dx2 to the values checked
        // here.
        var zone = GameObject.Find("dqq").GetComponent<SpeedBooster>();
        Assert.Equal(new[] { 999.9f, 222.5f }, new[] { zone.speedmore, zone.dx2 });
    }

    [Fact]
    public void TestModeKeepsTheBestDistanceAndMinigameTrophiesPayOnce()
    {
        PlayerPrefs.SetInt("iscs", 1);
        PlayerPrefs.SetInt("jb", 1);
        var run = Run();
        // In test mode (iscs 1), a drop from 500 to 20 must leave maxnl at the best distance and
        // jb untouched.
        run.transform.position = new Vector3(0, 0, 500);
        Host.Frame();
        run.transform.position = new Vector3(0, 0, 20);
        Host.Frame();
        Assert.InRange(PlayerPrefs.GetFloat("maxnl"), 500, 501);
        Assert.Equal(1, PlayerPrefs.GetInt("jb"));
        // Out of test mode with isminigame 2, crossing z 3001 must pay 6 exactly once over 50
        // frames, taking jb from 1 to 7.
        PlayerPrefs.SetInt("iscs", 0);
        PlayerPrefs.SetInt("isminigame", 2);
        run = Run();
        Host.Frame();
        run.transform.position = new Vector3(0, 0, 3001);
        Seconds(1);
        Assert.Equal(7, PlayerPrefs.GetInt("jb"));
    }

    [Fact]
    public void HealthDrainsInTheZoneHealsFromPickupsAndFreezesBelowZero()
    {
        PlayerPrefs.SetInt("xxdd", 100);
        var run = Run();
        var health = run.GetComponent<Health>();
        var contact = run.GetComponent<Collider>();
        var zone = GameObject.Find("dqq");
        var marker = GameObject.Find("za2efffind").transform;
        Host.Frame();
        Assert.Equal(100, health.xl);
        // Ten frames, each with one OnTriggerStay from the dqq zone, must cost 5 health in total,
        // from 100 to 95.
        for (int i = 0; i < 10; i++)
        {
            Host.Frame();
            zone.SendMessage("OnTriggerStay", contact);
        }
        Assert.Equal(95, health.xl);
        // While inside the zone, the za2efffind marker sits 0.7 behind the player at height 1.5.
        // OnTriggerExit parks it at y -99.
        Assert.Equal(new Vector3(0, 1.5f, run.transform.position.z - 0.7f), marker.position);
        zone.SendMessage("OnTriggerExit", contact);
        Assert.Equal(new Vector3(0, -99, 0), marker.position);
        health.xl = 30;
        var pickup = Add<HealthPickup>();
        var second = Add<HealthPickup>();
        Host.Frame();
        // At 30 health, the LowHealthOverlay must be faded to alpha 1 after one frame.
        Assert.Equal(1, Host.Alpha(run.GetComponent<setting>().LowHealthOverlay));
        pickup.gameObject.SendMessage("OnTriggerEnter", contact);
        Assert.Equal(30 + pickup.levelsj * 10, health.xl);
        // A pickup adds levelsj × 10. The second one, taken at 99, shows health is capped at 100.
        health.xl = 99;
        second.gameObject.SendMessage("OnTriggerEnter", contact);
        Assert.Equal(100, health.xl);
        Host.Frame();
        // Assert.False on the GameObject relies on its bool conversion, which is expected to be
        // false once the used pickup is destroyed.
        Assert.False(pickup.gameObject);
        // Below zero the body turns kinematic, and the player's z must not move over the next half
        // second.
        health.xl = -1;
        Host.Frame();
        var z = run.transform.position.z;
        Seconds(0.5f);
        Assert.True(run.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(z, run.transform.position.z);
    }

    [Fact]
    public void RunCoinsEarnTheCoinLevelEachSecond()
    {
        // With coin 50 and coinscale 3, 2.1 s covers two whole seconds, so coinn and finalcoin
        // reach 50 + 2 × 3 = 56.
        PlayerPrefs.SetInt("coin", 50);
        PlayerPrefs.SetInt("coinscale", 3);
        var coins = Add<coiningame>();
        Seconds(2.1f);
        Assert.Equal(56, coins.coinn);
        Assert.Equal(56, coins.finalcoin);
    }

    [Fact]
    public void PlaceCountsTheRivalsAhead()
    {
        var place = Add<paiming>();
        // The place object sits at z 0, and two rivals (at 5 and 10) are ahead of it, so pm is 3.
        // The rival at -5 does not count.
        place.Rivals = new[] { 5f, 10, -5 }.Select(z => new GameObject("rival") { transform = { position = new Vector3(0, 0, z) } }.transform).ToArray();
        Host.Frame();
        Assert.Equal(3, place.pm);
    }

    [Fact]
    public void ZoneSpeedsUpToItsLimitAndWarnsTheCameraBehindIt()
    {
        var zone = Add<SpeedBooster>();
        zone.speedmore = 0.1f;
        zone.speedbreak = 0.25f;
        zone.dx2 = 30;
        Host.Frames(4);
        Near(0.8f, zone.transform.position.z);
        Assert.Equal(30, zone.transform.localScale.z);
        var end = Run().GetComponent<setting>();
        // 5.1 s is the same wait the countdown test needs before the main audio plays. With the
        // zone at z 50 the camera is behind it, so AltAudio must play and DangerOverlay must show;
        // at z -50 both switch back.
        Seconds(5.1f);
        GameObject.Find("dqq").transform.position = new Vector3(0, 0, 50);
        Host.Frame();
        Assert.True(end.AltAudio.isPlaying && !end.MainAudio.isPlaying);
        Assert.Equal(1, Host.Alpha(end.DangerOverlay));
        GameObject.Find("dqq").transform.position = new Vector3(0, 0, -50);
        Host.Frame();
        Assert.True(end.MainAudio.isPlaying && !end.AltAudio.isPlaying);
        Assert.Equal(0, Host.Alpha(end.DangerOverlay));
    }

    [Fact]
    public void JumpSkillPaysLiftsAndEndsAfterItsTime()
    {
        // With coin 100 and jc 10, one j1begin takes 10 coins (100 to 90), lifts the player to
        // about y 2, starts the AudioSource and raises SkillCost to 101.
        PlayerPrefs.SetInt("coin", 100);
        PlayerPrefs.SetFloat("jc", 10);
        var run = Run();
        var jump = run.GetComponent<JumpSkill>();
        var coins = run.GetComponent<coiningame>();
        Host.Frame();
        jump.j1begin();
        Assert.Equal(new[] { 90, 101 }, new[] { coins.coinn, jump.SkillCost });
        Near(2, run.transform.position.y);
        Assert.True(run.GetComponent<AudioSource>().isPlaying);
        Host.Frame();
        Assert.True(run.GetComponent<Rigidbody>().velocity.y > 0);
        // The jump must still be on at 2.9 s and over by 3.1 s. Setting coinn to 102 afterwards
        // must bring SkillCost back to 1.
        Seconds(2.9f);
        Assert.True(jump.IsJumping);
        Seconds(0.2f);
        Assert.False(jump.IsJumping);
        coins.coinn = 102;
        Host.Frame();
        Assert.Equal(1, jump.SkillCost);
    }

    [Fact]
    public void JumpSkillIsRefusedWhenCoinsAreShort()
    {
        // With only 10 coins, j1begin must neither start the jump nor take any coins.
        PlayerPrefs.SetInt("coin", 10);
        var jump = Run().GetComponent<JumpSkill>();
        Host.Frame();
        jump.j1begin();
        Assert.False(jump.IsJumping);
        Assert.Equal(10, jump.GetComponent<coiningame>().coinn);
    }

    [Fact]
    public void CountdownBoostPauseAndEnd()
    {
        PlayerPrefs.SetInt("l", 3);
        PlayerPrefs.SetInt("jb", 25);
        var run = Run();
        run.disspeed = 0;
        var end = run.GetComponent<setting>();
        // With l 3 the countdown shows 3 at 1.3 s. By 5.1 s it shows the start prompt, the main
        // audio plays and speed is 16.
        Seconds(1.3f);
        Assert.Equal("3", end.CountdownText.text);
        Seconds(3.8f);
        Assert.Equal("按跳跃键启动", end.CountdownText.text);
        Assert.True(end.MainAudio.isPlaying);
        Assert.Equal(16, run.speed);
        // opencloseseeting toggles pause. The label changes at once, but timeScale only reaches
        // 0.01 after the 0.55 s wait, while unpausing restores 1 at once. Seconds counts frames,
        // so it still advances at the reduced scale.
        end.opencloseseeting();
        Assert.Equal("返回", end.PauseLabel.text);
        Seconds(0.55f);
        Assert.Equal(0.01f, Time.timeScale);
        end.opencloseseeting();
        Assert.Equal("暂停", end.PauseLabel.text);
        Assert.Equal(1, Time.timeScale);
        run.GetComponent<coiningame>().coinn = 77;
        Host.Frame();
        // FadeAndLoadLevelUp must save coinn into coin and cut jb from 25 to 22, then load the
        // levelup scene within 0.1 s.
        end.FadeAndLoadLevelUp();
        Seconds(0.1f);
        Assert.Equal(new[] { 77, 22 }, new[] { PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("jb") });
        Assert.Equal("levelup", Host.Scene);
    }

    [Fact]
    public void TrophiesAreNotCutInTestMode()
    {
        // Test mode (iscs 1) must leave jb at 25, where a normal run lowers it.
        PlayerPrefs.SetInt("iscs", 1);
        PlayerPrefs.SetInt("jb", 25);
        var end = Run().GetComponent<setting>();
        Host.Frame();
        end.SaveProgressAndLoadLevel();
        Assert.Equal(25, PlayerPrefs.GetInt("jb"));
    }

    [Fact]
    public void LevelUpPagesThroughTheStatsAndBackToTheMenu()
    {
        PlayerPrefs.SetInt("jb", 12);
        PlayerPrefs.SetInt("coin", 500);
        PlayerPrefs.SetInt("coinb", 2);
        // The adsvungle on the main camera is kept so the test can check it is armed once the page
        // returns to the menu.
        var page = Scenes.LevelUp();
        var ad = Camera.main.GetComponent<adsvungle>();
        Host.Frame();
        Assert.Equal("本局结束", page.TitleText.text);
        var seen = "";
        // Each FadeOutAndAdvance moves PageIndex after 0.2 s and shows the new title 0.1 s later.
        // Four presses walk the stat pages built from jb 12, coin 500 and coinb 2.
        for (int i = 2; i <= 5; i++)
        {
            page.FadeOutAndAdvance();
            Seconds(0.2f);
            Assert.Equal(i - 1, page.PageIndex);
            Seconds(0.1f);
            seen += page.TitleText.text + ",";
        }
        Assert.Equal("奖杯：12,金币：500,亿币：2,当前等级—Level2,", seen);
        Assert.Equal(page.TitleColors[5], page.TitleText.color);
        Assert.Equal("返回菜单", page.ButtonPanel.GetComponentInChildren<Text>().text);
        // The last press returns to pdkt2 and sets the ad's canplay to 1.
        page.FadeOutAndAdvance();
        Seconds(0.3f);
        Assert.Equal("pdkt2", Host.Scene);
        Assert.Equal(1, ad.canplay);
    }

    [Fact]
    public void AdPaysTheCoinLevelShowsAndReArms()
    {
        PlayerPrefs.SetInt("jb", 21);
        PlayerPrefs.SetInt("coinscale", 2);
        var ad = Scenes.Add<adsvungle>(Scenes.MainCamera().gameObject);
        ad.UseRandomDelay = 1;
        Host.Frame();
        Assert.True(ad.loadok.activeSelf);
        // Arming canplay must pay coin once (276 with jb 21 and coinscale 2) and show adraw. After
        // 2.6 s loadok hides and adraw fades to 0.
        ad.canplay = 1;
        Host.Frame();
        Assert.Equal(276, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, Host.Alpha(ad.adraw));
        Seconds(2.6f);
        Assert.False(ad.loadok.activeSelf);
        Assert.Equal(0, Host.Alpha(ad.adraw));
        // playwithtp pays the same 276 again, and 45 s later canplay is back to 0.
        ad.playwithtp();
        Assert.Equal(552, PlayerPrefs.GetInt("coin"));
        Seconds(45);
        Assert.Equal(0, ad.canplay);
        // Debug.Log writes to Console.Error, so swapping it for a StringWriter captures the
        // OpenURL lines. The old writer is put back before asserting.
        var log = new StringWriter();
        var error = Console.Error;
        Console.SetError(log);
        ad.OpenTapTapPage();
        ad.OpenQqGroupChat();
        Console.SetError(error);
        Assert.Contains("OpenURL https://www.taptap.com/app/YOUR_APP_ID", log.ToString());
        Assert.Contains("OpenURL http://qm.qq.com/cgi-bin/qm/qr?k=YOUR_GROUP_KEY#", log.ToString());
    }
}
