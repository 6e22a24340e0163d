// The host's part: builds each scene's objects as Unity would load them from the scene files, with
// the game's own scripts on them. The fill-in call wires the object fields; only names, arrays and
// numbers are set here.
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of three scenes, a menu, a run and the pages after a run, each with the
/// game's scripts on them. Both Add overloads pass the new script through Host.Fill. Where it can,
/// Fill gives every still-null public field of a UnityEngine.Object type a fresh object named after
/// the field, so the code here can tune those objects at once. The new objects are active, so
/// AddComponent runs the script's Awake before Fill and before any number here is set. Start and
/// the per-frame calls come only once the host runs a frame. Each builder makes the main camera
/// first and returns the scene's main script.
/// </summary>
public static class Scenes
{
    // An object with the script on it, its object fields filled as a scene would.
    public static T Add<T>(string name) where T : Component => Host.Fill(new GameObject(name).AddComponent<T>());

    /// <summary>
    /// Puts the script on an existing object, so several scripts share one object and GetComponent
    /// on any of them finds the others. Fill still makes separate objects for the script's own
    /// unset fields.
    /// </summary>
    public static T Add<T>(GameObject owner) where T : Component => Host.Fill(owner.AddComponent<T>());

    /// <summary>
    /// Objects are named with their index appended: Many&lt;RawImage&gt;("colour", 4) gives colour0
    /// to colour3. A count of 0 gives an empty array, and a negative count throws when the array is
    /// made.
    /// </summary>
    public static T[] Many<T>(string name, int count) where T : Component
    {
        var all = new T[count];
        for (int i = 0; i < count; i++) all[i] = Add<T>(name + i);
        return all;
    }

    /// <summary>
    /// Not run through Fill. Each scene builder calls this first. Camera.main takes the first
    /// active object with an enabled camera in creation order, so in a freshly reset scene this
    /// camera is the main one.
    /// </summary>
    public static Camera MainCamera()
    {
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.gameObject.AddComponent<AudioSource>();
        camera.gameObject.AddComponent<AudioSource>();
        camera.gameObject.AddComponent<PostProcessingBehaviour>();
        return camera;
    }

    // "pdkt2": the menu with its challenges, quality and view settings.
    public static MainMenuController Menu()
    {
        MainCamera();
        var menu = Add<MainMenuController>("menu");
        menu.dissacle0 = -10;
        menu.DragDepth = -10;
        menu.mysca = 100;
        // Fill made PreviewObject as a bare GameObject. It adds no components to it, so the
        // renderer is added here.
        menu.PreviewObject.AddComponent<MeshRenderer>();
        // The sliders are objects Fill created for these fields, and only their ranges are set
        // here.
        menu.s1.minValue = -50;
        menu.s1.maxValue = 50;
        menu.MusicSlider.minValue = 1;
        menu.MusicSlider.maxValue = 20;
        // The chained assignment gives sizs and aphs the same minimum of 0.1. Only sizs gets a
        // maximum here.
        menu.sizs.minValue = menu.aphs.minValue = 0.1f;
        menu.sizs.maxValue = 2;
        menu.SettingsCanvas.AddComponent<CanvasGroup>();
        menu.SettingsCanvas.AddComponent<CanvasScaler>();
        // The three arrays have the same length, 14: types run 1 to 7 twice, and ChallengeValues
        // is just each entry's index.
        var level = Add<levelinkt>("level");
        level.ChallengeTypes = new[] { 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7 };
        level.ChallengeStrengths = new[] { 1, 8, 2, 5, 1, 20, 10, 2, 10, 3, 6, 2, 25, 12 };
        level.ChallengeValues = new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
        // These two scripts get only their filled fields, with no numbers set.
        Add<QualityMenu>("quality");
        Add<rencinkt>("view");
        return menu;
    }

    // "paodu2": the player "pl", the poison zone "dqq", two rivals and the objects found by name.
    public static pdall Run()
    {
        MainCamera();
        var zone = Add<SpeedBooster>("dqq");
        // speed starts at 0 and gains speedmore each fixed step. At 50 steps a second it reaches
        // the 0.3 cap after 3000 steps, one minute of scaled time. From then on the zone moves 0.3
        // along z per step, 15 per second, starting from z = -10.
        zone.speedmore = 0.0001f;
        zone.speedbreak = 0.3f;
        // SpeedBooster writes dx2 into localScale.z on every fixed step, so the zone stays 40
        // long.
        zone.dx2 = 40;
        zone.transform.position = new Vector3(0, 0, -10);
        Add<DamageZoneEffect>(zone.gameObject).DamagePerTick = 0.5f;
        // Each image sits on its own object with that exact name. GameObject.Find matches only
        // active, undestroyed objects by exact name, so these can be found.
        foreach (var name in new[] { "no1", "tx1", "za2efffind", "wl", "wh" }) Add<RawImage>(name);
        var pl = new GameObject("pl");
        pl.AddComponent<Rigidbody>();
        pl.AddComponent<SphereCollider>();
        pl.AddComponent<AudioSource>();
        // Start runs in object order and then in the order components were added. The scripts on
        // pl therefore start in the order they are added below, after the zone's and the images'
        // scripts.
        Add<Health>(pl);
        Add<coiningame>(pl);
        var run = Add<pdall>(pl);
        run.speed = 10;
        run.disspeed = 0.01f;
        run.NormalDrag = 0.1f;
        run.TurnSpeed = 90;
        run.turnmax = 10;
        run.realspeedincome = 30;
        run.RoadChanceMax = 50;
        run.RoadChangeRate = 10;
        run.CanvasRoot.AddComponent<CanvasGroup>();
        run.CanvasRoot.AddComponent<CanvasScaler>();
        // The seven roads are ordinary active scene objects, road0 to road6. Instantiating one
        // copies its scale and components into a new object whose name ends in "(Clone)".
        run.RoadPrefabs = new GameObject[7];
        for (int i = 0; i < 7; i++) run.RoadPrefabs[i] = new GameObject("road" + i);
        // Four RawImages, colour0 to colour3, and eleven Texts, label0 to label10.
        run.ColorImages = Many<RawImage>("colour", 4);
        run.ColorTexts = Many<Text>("label", 11);
        var jump = Add<JumpSkill>(pl);
        jump.ForwardSpeed = 5;
        jump.j1spjump = 50;
        jump.j1height = 2;
        jump.j1time = 1.5f;
        jump.SkillCost = 10;
        var end = Add<setting>(pl);
        // DangerZone is the very transform SpeedBooster moves each step, so it follows the zone's
        // z as it advances.
        end.DangerZone = zone.transform;
        end.plsdsave = 10;
        end.PauseState = -1;
        // Add returns the component, so the chain reaches lightingame1, a GameObject that Fill
        // created, and puts a Light on it.
        Add<levelsongbbingame>(pl).lightingame1.AddComponent<Light>();
        var rivals = Many<DriftingPlatform>("rival", 2);
        for (int i = 0; i < 2; i++)
        {
            // With drag 0.5, each 0.02 s physics step scales a rival's velocity by 1 - 0.5 × 0.02
            // = 0.99.
            rivals[i].gameObject.AddComponent<Rigidbody>().drag = 0.5f;
            rivals[i].TargetPlatform = pl;
            // This gives 10 for rival0 and -10 for rival1.
            rivals[i].keepin = 10 - 20 * i;
            rivals[i].speed = 5;
            rivals[i].speedautochange = 0.5f;
            rivals[i].speedmax = 60;
            rivals[i].speedt = 1;
        }
        // paiming counts the rivals whose z is greater than pl's, so the place runs from 1 to 3.
        // With rivals at z 12 and 5 and pl at 10, pm is 2.
        Add<paiming>(pl).Rivals = new[] { rivals[0].transform, rivals[1].transform };
        return run;
    }

    // "levelup": the pages after a run, with the ad on the main camera.
    public static levelup01 LevelUp()
    {
        // MainCamera returns the camera, so adsvungle shares the camera's object.
        Add<adsvungle>(MainCamera().gameObject);
        var page = Add<levelup01>("levelup");
        // Each array has seven entries, one per page. Pages 0 and 6 have no text, and only page
        // 5's button text differs from the shared label of pages 1 to 4.
        page.PageTitles = new[] { "", "本局结束", "", "", "", "", "" };
        page.PageSubtitles = new[] { "", "看看你的收获", "奖杯", "金币", "亿币", "等级", "" };
        page.PageButtonTexts = new[] { "", "继续", "继续", "继续", "继续", "返回菜单", "" };
        // The chained assignment makes all three names refer to one array, so writing
        // TitleColors[i] also changes SubtitleColors and TitleShadowColors. The next line does the
        // same for the two button arrays.
        page.TitleColors = page.SubtitleColors = page.TitleShadowColors = new Color[7];
        page.ButtonColors = page.ButtonTextColors = new Color[7];
        // Entry i is (i/7, 1, 1) with alpha 1, from (0, 1, 1) for page 0 to about (0.857, 1, 1)
        // for page 6, in all five colour fields.
        for (int i = 0; i < 7; i++) page.TitleColors[i] = page.ButtonColors[i] = new Color(i / 7f, 1, 1);
        // ButtonPanel is a transform. Fill made it by adding a Transform to a new object, which
        // gives that object's own RectTransform.
        page.ButtonPanel.gameObject.AddComponent<RawImage>();
        // Setting parent adds the text to the panel's children, so GetComponentInChildren<Text> on
        // the panel's object finds it.
        new GameObject("button text").AddComponent<Text>().transform.parent = page.ButtonPanel;
        return page;
    }
}
