/*
 * Covers the scenery, camera and helper components one at a time. Each test adds a component to an
 * otherwise empty scene, stores the PlayerPrefs it reads and sets its public fields. It then steps
 * frames and checks positions, rotations, counts of copies and shown values. Copies made from a
 * prefab are found by name plus (Clone), and rotations are checked through the forward vector or
 * raw quaternion parts. Only Quality rebuilds the run scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : Play
{
    /// <summary>
    /// Instantiated copies are named after their source with (Clone) appended, so this finds every
    /// copy of one prefab name.
    /// </summary>
    static Transform[] Clones(string name) => Host.Objects.Where(o => o.name == name + "(Clone)").Select(o => o.transform).ToArray();

    /// <summary>
    /// A turn of θ about the up axis gives a forward x of sin θ, which is how the tests read yaw
    /// angles.
    /// </summary>
    static Vector3 Forward(Component c) => c.transform.rotation * Vector3.forward;

    static GameObject At(string name, float x, float y, float z) => new GameObject(name) { transform = { position = new Vector3(x, y, z) } };

    [Fact]
    public void SpawnersMakeOneCopyAFrameWithinTheirRanges()
    {
        PlayerPrefs.SetInt("rx", 4);
        PlayerPrefs.SetInt("sw", 5);
        var line = Add<LineSpawner>();
        line.Prefabs = new[] { new GameObject("line") };
        line.levelr1 = 3;
        line.ZOffset = 5;
        line.transform.position = new Vector3(2, 0, 10);
        var rocks = Add<ObstacleSpawner>();
        rocks.Prefabs = new[] { new GameObject("rock") };
        rocks.scxlength = 8;
        rocks.BaseY = 1;
        rocks.ZOffset = 100;
        var sky = Add<SkySpawner>();
        sky.Prefabs = new[] { new GameObject("cloud") };
        sky.levelr1 = 2;
        var owner = new GameObject("water");
        // The water owner stays inactive while its fields are set, so they are in place when it is
        // switched on.
        owner.SetActive(false);
        var water = Scenes.Add<scinwater>(owner);
        water.SpawnPrefabs = new[] { new GameObject("wave") };
        water.SpawnCount = 3;
        water.WaterHeightOffset = 1;
        water.scxlength = 4;
        owner.SetActive(true);
        Host.Frame();
        // The first frame makes exactly one copy per spawner. After six frames the counts 3, 4, 2
        // and 3 match levelr1 3, rx 4, levelr1 2 and SpawnCount 3.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "line", "rock", "cloud", "wave" }.Select(n => Clones(n).Length));
        Host.Frames(5);
        // Line copies sit at the spawner's x 2 and at z 10 + ZOffset 5 = 15. Rocks lie within
        // scxlength 8 of x 0, at BaseY 1 and within 20 of ZOffset 100. Clouds sit between y 40 and
        // 200 with an even scale from 0.3 to 3. Waves sit at sw 5 + 1 = 6 and within scxlength 4.
        Assert.All(Clones("line"), t => Assert.True(t.position.x == 2 && t.position.z == 15 && Math.Abs(t.position.y) <= 0.1f));
        Assert.All(Clones("rock"), t => Assert.True(Math.Abs(t.position.x) <= 8 && Math.Abs(t.position.y - 1) <= 0.1f && Math.Abs(t.position.z - 100) <= 20));
        Assert.All(Clones("cloud"), t => Assert.True(t.position.y >= 40 && t.position.y <= 200 && t.localScale.x >= 0.3f && t.localScale.x <= 3 && t.localScale.x == t.localScale.z));
        Assert.All(Clones("wave"), t => Assert.True(Math.Abs(t.position.y - 6) <= 0.1f && Math.Abs(t.position.x) <= 4));
        Assert.Equal(new[] { 3, 4, 2, 3 }, new[] { "line", "rock", "cloud", "wave" }.Select(n => Clones(n).Length));
        var rare = new GameObject("rare");
        for (int i = 0; i < 100; i++)
        {
            owner = new GameObject("water");
            owner.SetActive(false);
            water = Scenes.Add<scinwater>(owner);
            water.RareSpawnPrefab = rare;
            // Fifty water objects with RareSpawnChance 2 must make no rare copy, and fifty more
            // with 3 must make at least one. Each rare copy is placed with x in [40, 50) at y 5.
            water.RareSpawnChance = i < 50 ? 2 : 3;
            owner.SetActive(true);
            if (i == 49) Assert.Empty(Clones("rare"));
        }
        Assert.NotEmpty(Clones("rare"));
        Assert.All(Clones("rare"), t => Assert.True(t.position.x >= 40 && t.position.x < 50 && Math.Abs(t.position.y - 5) <= 0.1f));
    }

    [Fact]
    public void ObstaclesGrowSpinAndChaseTheCamera()
    {
        // With fd6 20 and xz7 10, one second must bring the scale to 2 and the yaw to 50 degrees.
        // With yd5 2 set as well, the next one moves to z -2, toward the camera at z -20.
        PlayerPrefs.SetInt("fd6", 20);
        PlayerPrefs.SetInt("xz7", 10);
        At("camera", 0, 0, -20).AddComponent<Camera>();
        var spinner = Add<sjcolor>();
        spinner.gameObject.AddComponent<MeshRenderer>();
        Seconds(1);
        Assert.Equal(new Vector3(2, 2, 2), spinner.transform.localScale);
        Near(Mathf.Sin(50 * Mathf.PI / 180), Forward(spinner).x);
        PlayerPrefs.SetFloat("yd5", 2);
        var chaser = Add<sjcolor>();
        chaser.gameObject.AddComponent<MeshRenderer>();
        Seconds(1);
        Near(-2, chaser.transform.position.z);
    }

    [Fact]
    public void SceneryRisesToItsPlaceThenShakesAndSinks()
    {
        new GameObject("pl");
        var piece = Add<sceff>();
        // The piece starts below y -15, is near 0 after one second, and has sunk below -1 four
        // seconds later.
        Host.Frame();
        Assert.True(piece.transform.position.y < -15);
        Seconds(1);
        Assert.InRange(piece.transform.position.y, -0.01f, 0.2f);
        Seconds(4);
        Assert.True(piece.transform.position.y < -1);
    }

    [Fact]
    public void ObjectsFarBehindThePlayerAreRemoved()
    {
        // With the player at z 100 and DespawnDistance 50, far at z 0 is 100 behind and is
        // removed, while near at z 60 is only 40 behind and stays.
        At("pl", 0, 0, 100);
        Add<pdinrood>("far").DespawnDistance = 50;
        var near = Add<pdinrood>("near");
        near.DespawnDistance = 50;
        near.transform.position = new Vector3(0, 0, 60);
        Host.Frame();
        Assert.Null(GameObject.Find("far"));
        Assert.NotNull(GameObject.Find("near"));
    }

    [Fact]
    public void WaterFollowsThePlayerAndTheOverlaysShowUnderIt()
    {
        PlayerPrefs.SetInt("sw", 4);
        At("pl", 0, 0, 30);
        var camera = At("camera", 0, -5, 0).AddComponent<Camera>();
        var level = Add<plspeed>();
        var water = Add<songbbwater>();
        var alt = Add<WaterOverlayAlt>();
        // The plspeed object is moved to the player's x and z at height sw 4. With the camera at y
        // -5, below that level, the overlays show at 0.5 and 0.6; at y 5, above it, both are 0.
        water.jian = alt.jian = 1;
        Host.Frame();
        Assert.Equal(new Vector3(0, 4, 30), level.transform.position);
        Assert.Equal(new[] { 0.5f, 0.6f }, new[] { Host.Alpha(water.cwater), Host.Alpha(alt.cwater) });
        camera.transform.position = new Vector3(0, 5, 0);
        Host.Frame();
        Assert.Equal(new[] { 0f, 0 }, new[] { Host.Alpha(water.cwater), Host.Alpha(alt.cwater) });
    }

    [Fact]
    public void SkyFollowsTheTrophies()
    {
        // Each pass adds another changesky to the same scene: jb 30, 80 and 150 choose s1, s2 and
        // s3. With isminigame 5 the skybox is left as it was.
        foreach (var (jb, index) in new[] { (30, 1), (80, 2), (150, 3) })
        {
            PlayerPrefs.SetInt("jb", jb);
            var sky = Add<changesky>();
            Host.Frame();
            Assert.Same(new[] { null, sky.s1, sky.s2, sky.s3 }[index], RenderSettings.skybox);
        }
        PlayerPrefs.SetInt("isminigame", 5);
        RenderSettings.skybox = null;
        Add<changesky>();
        Host.Frame();
        Assert.Null(RenderSettings.skybox);
    }

    /// <summary>
    /// Rebuilds the run scene with the given hz and first disables the main camera's
    /// PostProcessingBehaviour, so the top level can be seen switching it back on. dl1 is the light
    /// whose shadows are checked.
    /// </summary>
    static hzingame Quality(int level)
    {
        PlayerPrefs.SetInt("hz", level);
        Host.Reset("paodu2");
        Scenes.MainCamera().GetComponent<PostProcessingBehaviour>().enabled = false;
        Add<Light>("dl1");
        var quality = Add<hzingame>();
        Host.Frame();
        return quality;
    }

    [Fact]
    public void InRunQualityRemovesTheListedEffects()
    {
        var low = Quality(1);
        // Each object cast to bool is false once destroyed. At hz 1 the shadow rig, bloom and high
        // water go, the fog and both low water objects stay, and the post-processing component is
        // removed.
        Assert.Equal(new[] { false, true, false, false, true, true }, new[] { low.ShadowRig, low.FogEffect, low.BloomEffect, low.HighWaterObject, low.LowWaterObject, low.WaterTableObject }.Select(o => (bool)o));
        Assert.Null(Camera.main.GetComponent<PostProcessingBehaviour>());
        var mid = Quality(2);
        // At hz 2 the dl1 light gets hard shadows, and the fog, high water and water table are
        // gone. At 5, post-processing is on again and of the water objects only the high water
        // remains.
        Assert.Equal(LightShadows.Hard, GameObject.Find("dl1").GetComponent<Light>().shadows);
        Assert.False(mid.FogEffect || mid.HighWaterObject || mid.WaterTableObject);
        var top = Quality(5);
        Assert.True(Camera.main.GetComponent<PostProcessingBehaviour>().enabled);
        Assert.False(top.LowWaterObject || top.WaterTableObject);
        Assert.True(top.HighWaterObject);
    }

    [Fact]
    public void FirstPersonPutsTheCameraOnThePlayer()
    {
        // With rc 1 the view turns off AutoCamera and hides HiddenObject. The camera moves from
        // the player at (1, 2, 3) to (1, 0.5, 8.5), keeping x, at height 0.5 and 5.5 ahead, and
        // its field of view goes from 30 to 60.
        PlayerPrefs.SetInt("rc", 1);
        var view = Add<rcingame>();
        var camera = view.CameraTransform.gameObject.AddComponent<Camera>();
        camera.fieldOfView = 30;
        view.PlayerTransform.position = new Vector3(1, 2, 3);
        Host.Frame();
        Assert.False(view.AutoCamera.enabled || view.HiddenObject.activeSelf);
        Assert.Equal(new Vector3(1, 0.5f, 8.5f), view.CameraTransform.position);
        Assert.Equal(60, camera.fieldOfView);
    }

    [Fact]
    public void GyroTurnsTheCameraHalfWayEachFrame()
    {
        var turn = Add<cameraRotation>();
        // With an identity attitude the target points straight down. Half of the 90 degrees is
        // covered in the first frame, giving forward (0, -0.7071, 0.7071), and after 20 more
        // frames it is within 0.01 of straight down.
        Host.SetGyro(Quaternion.identity);
        Host.Frame();
        Assert.True(Input.gyro.enabled);
        Assert.Equal(0.05f, Input.gyro.updateInterval);
        Near(-0.7071f, Forward(turn).y);
        Near(0.7071f, Forward(turn).z);
        Host.Frames(20);
        Near(-1, Forward(turn).y);
    }

    [Fact]
    public void CreatureSwingsItsLegsPitchesUnderWaterAndTakesKeys()
    {
        // sw 2 puts the water above the creature at y -1, and the 15 degree pitch checked later is
        // expected under water.
        PlayerPrefs.SetInt("sw", 2);
        var body = At("creature", 0, -1, 0).AddComponent<Rigidbody>();
        var legs = Scenes.Add<sbam1>(body.gameObject);
        legs.SpeedScale = legs.TiltScale = 5;
        legs.mins = 0.1f;
        legs.MaxUpVelocity = 10;
        legs.downs = -10;
        legs.FixAngle = 20;
        legs.LegStepAngle = 2;
        legs.MaxTilt = 30;
        legs.iscs = 1;
        legs.css = legs.JumpForce = 10;
        body.velocity = new Vector3(-0.6f, 0, -0.8f);
        Host.Frames(2);
        // A unit speed of (-0.6, 0, -0.8) gives the front-left leg a quaternion x of sin(-2.5°)
        // after two frames. That is a 5 degree swing, since quaternion x is the sine of half the
        // angle about x.
        Near(Mathf.Sin(-2.5f * Mathf.PI / 180), legs.FrontLeftLeg.transform.rotation.x, 0.001f);
        var states = "";
        for (int i = 0; i < 30; i++)
        {
            Host.Frame();
            states += legs.LegState;
            var fl = legs.FrontLeftLeg.transform.rotation.x;
            // The legs must stay mirrored: front-left equals hind-right and is the negative of the
            // other two. LegState must swing both from 1 to -1 and from -1 to 1.
            Assert.True(fl == legs.HindRightLeg.transform.rotation.x && fl == -legs.FrontRightLeg.transform.rotation.x && fl == -legs.HindLeftLeg.transform.rotation.x);
        }
        Assert.Contains("1-1", states);
        Assert.Contains("-11", states);
        // A quaternion x of sin 7.5° means the body is pitched 15 degrees.
        Near(Mathf.Sin(7.5f * Mathf.PI / 180), legs.transform.rotation.x);
        Host.SetKey(KeyCode.W, true);
        Host.SetKey(KeyCode.Space, true);
        Host.Frame();
        // W and Space together set the z velocity to -0.6 but give no upward speed until
        // OnTriggerStay marks contact.
        Near(-0.6f, body.velocity.z);
        Assert.Equal(0, body.velocity.y);
        body.gameObject.SendMessage("OnTriggerStay", null);
        Host.Frame();
        Assert.True(body.velocity.y > 0);
        Host.SetKey(KeyCode.W, false);
        Host.SetKey(KeyCode.Space, false);
        legs.iscs = 0;
        body.velocity = new Vector3(0, 0, 0);
        // With iscs 0 and the body still, 30 frames must bring LegState to 0 and the legs back
        // within about 2.3 degrees of rest.
        Host.Frames(30);
        Assert.Equal(0, legs.LegState);
        Assert.InRange(legs.FrontLeftLeg.transform.rotation.x, -0.02f, 0.02f);
    }

    [Fact]
    public void RivalKeepsPaceWithinItsLimitsAndWeaves()
    {
        var target = At("target", 0, 0, 100);
        var rival = Add<DriftingPlatform>();
        var body = rival.gameObject.AddComponent<Rigidbody>();
        rival.TargetPlatform = target;
        rival.keepin = 5;
        rival.speed = 2;
        rival.speedautochange = 1;
        rival.speedmin = 1;
        rival.speedmax = 3;
        rival.speedt = 1;
        rival.transform.position = new Vector3(20, 0, 0);
        // Far behind the target, speed climbs to speedmax 3 within two frames. centre is expected
        // at -22, and the body drifts toward negative x.
        Host.Frames(2);
        Assert.Equal(3, rival.speed);
        Assert.Equal(-22, rival.centre);
        Assert.True(body.velocity.x < 0);
        // Placed 100 past the target at x 5 with centre 0, a trigger stay must push it toward
        // positive x, and the next frame drops speed to speedmin 1.
        rival.transform.position = new Vector3(5, 0, 200);
        rival.centre = 0;
        body.velocity = new Vector3(0, 0, 0);
        rival.gameObject.SendMessage("OnTriggerStay", null);
        Host.Frame();
        Assert.True(body.velocity.x > 0);
        Host.Frame();
        Assert.Equal(1, rival.speed);
    }

    [Fact]
    public void BombExplodesBelowAndIsGone()
    {
        var bomb = Add<rkbumb>();
        bomb.transform.position = new Vector3(1, 5, 2);
        Host.Frame();
        bomb.gameObject.SendMessage("OnTriggerEnter", null);
        Host.Frame();
        // The explosion copy appears 3 below the bomb, at (1, 2, 2), and the bomb is destroyed by
        // the next frame.
        Assert.Equal(new Vector3(1, 2, 2), Clones("ExplosionEffect").Single().position);
        Assert.False(bomb.gameObject);
    }

    [Fact]
    public void TurnersTurnAtTheirSpeedAndTheMoverMovesItsTarget()
    {
        var still = Add<mturn>();
        var fast = Add<mturn>();
        fast.speed = 90;
        var turner = Add<txtry>();
        turner.turnspeed = 45;
        var mover = Add<addpo>();
        mover.MoveDistance = 7;
        // MoveDistance 7 moves TargetObject to z 7 at once. Over one second a default mturn turns
        // 33 degrees, speed 90 turns it 90, and turnspeed 45 turns a txtry 45.
        mover.MoveForward();
        Assert.Equal(7, mover.TargetObject.transform.position.z);
        Seconds(1);
        Near(Mathf.Sin(33 * Mathf.PI / 180), Forward(still).x);
        Near(1, Forward(fast).x);
        Near(0.7071f, Forward(turner).x);
    }

    [Fact]
    public void WheelSpinsAndDrivesTheMotionAmount()
    {
        var wheel = Add<ExampleWheelController>();
        var body = wheel.gameObject.AddComponent<Rigidbody>();
        wheel.acceleration = 10;
        Host.SetKey(KeyCode.UpArrow, true);
        Seconds(1);
        // With acceleration 10 and UpArrow held for a second, the angular velocity about x reaches
        // about -10. _MotionAmount is -angularVelocity.x / 100, about 0.1, and it stops at 0.25
        // once the spin is large enough.
        Near(-10, body.angularVelocity.x, 0.3f);
        Near(-body.angularVelocity.x / 100, Host.Float(wheel.motionVectorRenderer.material, "_MotionAmount"));
        Seconds(3);
        Assert.Equal(0.25f, Host.Float(wheel.motionVectorRenderer.material, "_MotionAmount"));
    }

    [Fact]
    public void RenderIsSavedAsAPngOfItsSize()
    {
        if (Directory.Exists("c:")) Directory.Delete("c:", true);
        var saver = Add<SaveToPng>();
        saver.inputTex = new RenderTexture(64, 32, 0);
        saver.save();
        // The saver writes under c:/test with a name starting with png. Bytes 16 to 23 of a PNG
        // hold the width and height as big-endian 32-bit numbers, here 64 and 32 from the render
        // texture.
        var png = File.ReadAllBytes(Directory.GetFiles("c:/test", "png*.png").Single());
        Directory.Delete("c:", true);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(new byte[] { 0, 0, 0, 64, 0, 0, 0, 32 }, png.Skip(16).Take(8));
    }

    [Fact]
    public void MaterialFactoryCachesByShaderAndDisposes()
    {
        var factory = new MaterialFactory();
        var standard = factory.Get("Standard");
        // Materials are cached per shader name and named PostFX - plus the last part of the shader
        // path, and an unknown shader throws ArgumentException. After Dispose and one frame, the
        // cached material compares false and the next Get makes a new one.
        Assert.Same(standard, factory.Get("Standard"));
        Assert.Equal("PostFX - Standard", standard.name);
        Assert.Equal(HideFlags.DontSave, standard.hideFlags);
        Assert.Equal("PostFX - Color", factory.Get("Unlit/Color").name);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
        factory.Dispose();
        Host.Frame();
        Assert.False(standard);
        Assert.NotSame(standard, factory.Get("Standard"));
    }
}
