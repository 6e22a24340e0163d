/*
 * Drives the player ball each physics step. It applies forward and sideways forces, switches
 * between grounded and airborne handling by whether it touches a trigger, lays a road piece every
 * 45 units, and eases the camera field of view toward a speed-based target. Start reads saved
 * preferences to set quality, HUD layout and colours, and the goal distance for the chosen mode.
 * FixedUpdate checks the goal for normal play or for the mode saved under "isminigame", writing
 * trophy results to PlayerPrefs and changing the SpeedBooster on the object named "dqq". Update
 * only refreshes the distance label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class pdall : MonoBehaviour
{
    /// <summary>
    /// Forward force factor; it grows by `disspeed` every physics step, so the forward push rises
    /// steadily over a run.
    /// </summary>
    public float speed;
    /// <summary>
    /// Sideways force factor: the saved "lmd" times 15 while touching a trigger, times 3 while
    /// airborne.
    /// </summary>
    public float speedt;
    public Text DistanceLabel;
    /// <summary>
    /// Jump force factor: 350 inside a trigger, 0 after leaving one or above y 20. Steering and the
    /// forward boost treat values above 1 as grounded.
    /// </summary>
    public float jumplidu;
    /// <summary>
    /// Z where the next road piece is placed; it advances by 45 each time the ball passes it.
    /// </summary>
    public float NextSpawnZ;
    public GameObject[] RoadPrefabs;
    /// <summary>
    /// Index into `RoadPrefabs` for the next piece: 0 is the default and 1 to 6 are picked at
    /// random, so `RoadPrefabs` needs at least seven entries.
    /// </summary>
    public int roadlxing;
    public SphereCollider BodyCollider;
    public float NormalDrag;
    public RawImage coineff3, coineff4;
    public GameObject CharacterModel;
    public float TurnSpeed;
    public float disspeed;
    public float realspeedincome;
    public float realspeed;
    public Slider SecondarySlider;
    public int RoadChanceMax;
    public int RoadChangeRate;
    public RectTransform HudPanel;
    public Vector3 HudPanelPosition;
    public Text RewardText;
    public int TrophyCount;
    public GameObject RewardEffect;
    public float turnmax;
    public GameObject CanvasRoot;
    public float CanvasScale;
    public float CanvasAlpha;
    public RawImage[] ColorImages;
    public Text[] ColorTexts;
    public RawImage FlashImage;
    public Camera FollowCamera;
    public float TargetFov;
    public GameObject CameraPivot;
    public Slider ProgressBar;
    public Text wint1;
    public Text wint2;
    public RectTransform MiniPanel;
    /// <summary>
    /// Set to 1 once a mode reward is saved, so later steps past the goal do not add it again.
    /// </summary>
    public int minizt;
    /// <summary>
    /// Captured once when the component is created; Start uses them for HUD layout with integer
    /// division.
    /// </summary>
    int screenWidth = Screen.width;
    int screenHeight = Screen.height;


    /// <summary>
    /// Adds an upward force of 10 times `jumplidu` for this call; since `jumplidu` is 0 while
    /// airborne, a mid-air call adds nothing.
    /// </summary>
    public void jumppaodu2()
    {
        GetComponent<Rigidbody>().AddForce(new Vector3(0, 10, 0) * jumplidu);
    }



    // Start is called before the first frame update
    void Start()
    {
        // Keeps the trophy count as it was at start; the goal checks compare it with the saved
        // "jb" so a reward is written at most once per run.
        TrophyCount = PlayerPrefs.GetInt("jb");
        Input.multiTouchEnabled = true;
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("hz"), true);
        // Replaced by the RawImage on the object named "no1", overriding any inspector value.
        coineff3 = GameObject.Find("no1").GetComponent<RawImage>();
        coineff3.CrossFadeAlpha(0, 0.1f, true);
        coineff4.CrossFadeAlpha(0.5f, 0.1f, true);
        // The panel sits at a sixth of the width and a quarter of the height and spans a third by
        // a half; on 1920×1080 it is at (320, 270), sized 640×540.
        HudPanel.position = new Vector3(screenWidth / 6, screenHeight / 4, 0);
        HudPanel.sizeDelta = new Vector2(screenWidth / 3, screenHeight / 2);
        HudPanelPosition = HudPanel.position;

        // Starts with grounded steering strength; OnTriggerStay and OnTriggerExit later switch
        // between this and the weaker airborne value.
        speedt = PlayerPrefs.GetFloat("lmd") * 15;
        CanvasScale = PlayerPrefs.GetFloat("siz");
        CanvasAlpha = PlayerPrefs.GetFloat("aph");

        CanvasRoot.GetComponent<CanvasGroup>().alpha = CanvasAlpha;
        CanvasRoot.GetComponent<CanvasScaler>().scaleFactor = CanvasScale;
        Color customColor = new Color(PlayerPrefs.GetFloat("cs1"), PlayerPrefs.GetFloat("cs2"), PlayerPrefs.GetFloat("cs3"));
        // The colour from "cs1" to "cs3" applies only when "csc" is above 0.5; `ColorImages` needs
        // four entries and `ColorTexts` eleven.
        if (PlayerPrefs.GetFloat("csc") > 0.5f)
        {
            ColorImages[0].color = customColor;
            ColorImages[1].color = customColor;
            ColorImages[2].color = customColor;
            ColorImages[3].color = customColor;
            ColorTexts[0].color = customColor;
            ColorTexts[1].color = customColor;
            ColorTexts[2].color = customColor;
            ColorTexts[3].color = customColor;
            ColorTexts[4].color = customColor;
            ColorTexts[5].color = customColor;
            ColorTexts[6].color = customColor;
            ColorTexts[7].color = customColor;
            ColorTexts[8].color = customColor;
            ColorTexts[9].color = customColor;
            ColorTexts[10].color = customColor;
        }

        FlashImage.CrossFadeAlpha(0, 0.1f, true);
        // The fourth image fades to the saved alpha over two seconds.
        ColorImages[3].CrossFadeAlpha(CanvasAlpha, 2f, true);

        // On 1920×1080 the mini panel is at (480, 270), sized 960×540, half the screen each way.
        MiniPanel.position = new Vector3(screenWidth / 4, screenHeight / 4, 0);
        MiniPanel.sizeDelta = new Vector2(screenWidth / 2, screenHeight / 2);

        // The goal is 100 per trophy, capped at 7600; e.g. 50 trophies give 5000 and 80 give 8000,
        // capped to 7600.
        if (100 * PlayerPrefs.GetInt("jb") < 7600)
        {
            ProgressBar.maxValue = 100 * PlayerPrefs.GetInt("jb");
        }
        else
        {
            ProgressBar.maxValue = 7600;
        }

        // In "iscs" mode, speed grows 30 times faster per step.
        if (PlayerPrefs.GetInt("iscs") == 1)
        {
            disspeed = disspeed * 30;
        }

        // Mode 1 with "m01speed" 200 also speeds growth, sets a 30000 goal and sets two
        // SpeedBooster values on "dqq" to 0.01.
        if (PlayerPrefs.GetInt("isminigame") == 1 && PlayerPrefs.GetInt("m01speed") == 200)
        {
            disspeed = disspeed * 30;
            ProgressBar.maxValue = 30000;
            GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 0.01f;
            GameObject.Find("dqq").GetComponent<SpeedBooster>().speedbreak = 0.01f;
        }

        // Modes 2 to 5 replace the bar maximum with a fixed goal; mode 4 also makes the main
        // camera orthographic with size 20.
        if (PlayerPrefs.GetInt("isminigame") == 2)
        {
            ProgressBar.maxValue = 3000;
        }

        if (PlayerPrefs.GetInt("isminigame") == 3)
        {
            ProgressBar.maxValue = 7600;

        }

        if (PlayerPrefs.GetInt("isminigame") == 4)
        {
            ProgressBar.maxValue = 7600;
            Camera.main.orthographic = true;
            Camera.main.orthographicSize = 20;

        }

        if (PlayerPrefs.GetInt("isminigame") == 5)
        {
            ProgressBar.maxValue = 7600;
        }
    }

    /// <summary>
    /// While overlapping any trigger the ball is treated as grounded: full jump force, normal drag
    /// and steering of "lmd" × 15. This runs on every physics step of contact, so it restores
    /// values that other steps changed.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        jumplidu = 350f;
        GetComponent<Rigidbody>().drag = NormalDrag;
        speedt = PlayerPrefs.GetFloat("lmd") * 15;

    }

    /// <summary>
    /// Leaving a trigger sets airborne values: no jump, a tenth of the drag, and steering of "lmd"
    /// × 3, one fifth of the grounded strength.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        jumplidu = 0;
        GetComponent<Rigidbody>().drag = NormalDrag * 0.1f;
        speedt = PlayerPrefs.GetFloat("lmd") * 3;
    }



    private void FixedUpdate()
    {
        // The body is kinematic while `Health.xl` is below zero and dynamic otherwise, rechecked
        // every step.
        if (GetComponent<Health>().xl < 0)
        {
            GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            GetComponent<Rigidbody>().isKinematic = false;
        }
        // Above y 20 the same airborne values as in OnTriggerExit are set, whatever the trigger
        // state.
        if (transform.position.y > 20)
        {
            jumplidu = 0;
            GetComponent<Rigidbody>().drag = NormalDrag * 0.1f;
            speedt = PlayerPrefs.GetFloat("lmd") * 3;
        }

        // At Unity's default 50 steps per second, a `disspeed` of 0.01 raises speed by 0.5 per
        // second.
        speed += disspeed;
        // In normal play the goal is z above 100 per trophy; the second check at 7600 still gives
        // a finish when the trophy count is above 76.
        if (PlayerPrefs.GetInt("iscs") == 0 && PlayerPrefs.GetInt("isminigame") == 0)
        {
            if (transform.position.z > 100 * PlayerPrefs.GetInt("jb"))
            {
                // After "jb" is saved as TrophyCount + 10 the two differ, so this block runs once
                // per run.
                if (TrophyCount == PlayerPrefs.GetInt("jb"))
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 10);
                    // Coins are TrophyCount cubed times (5 − pm); e.g. 4 trophies and pm 2 give 64
                    // × 3 = 192, and pm 5 gives 0.
                    RewardText.text = "奖励金币" + (TrophyCount * TrophyCount * TrophyCount).ToString() + "*" + (5 - GetComponent<paiming>().pm).ToString() + "个金币";
                    GetComponent<coiningame>().coinn += TrophyCount * TrophyCount * TrophyCount * (5 - GetComponent<paiming>().pm);
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 222.5f;
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
                    Instantiate(RewardEffect, new Vector3(0, 0, 0), Quaternion.identity);
                    FlashImage.CrossFadeAlpha(1, 1, true);
                    wint1.text = "奖杯提升 当前奖杯：" + (TrophyCount + 7).ToString();
                    wint2.text = "奖杯提升 当前奖杯：" + (TrophyCount + 7).ToString();
                }
            }
            if (transform.position.z > 7600)
            {
                if (TrophyCount == PlayerPrefs.GetInt("jb"))
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 10);
                    RewardText.text = "奖励金币" + (TrophyCount * TrophyCount * TrophyCount).ToString() + "*" + (5 - GetComponent<paiming>().pm).ToString() + "个金币";
                    GetComponent<coiningame>().coinn += TrophyCount * TrophyCount * TrophyCount * (5 - GetComponent<paiming>().pm);
                    // Same reward as above, reached at the fixed 7600 mark, with a larger `dx2`.
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 992.5f;
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
                    Instantiate(RewardEffect, new Vector3(0, 0, 0), Quaternion.identity);
                    FlashImage.CrossFadeAlpha(1, 1, true);
                    wint1.text = "奖杯提升 当前奖杯：" + (TrophyCount + 7).ToString();
                    wint2.text = "奖杯提升 当前奖杯：" + (TrophyCount + 7).ToString();
                }
            }
        }
        // In "iscs" mode the labels show the distance, and the best z reached is kept in "maxnl".
        if (PlayerPrefs.GetInt("iscs") == 1)
        {
            wint1.text = "能力：" + transform.position.z.ToString();
            wint2.text = "能力：" + transform.position.z.ToString();
            if (PlayerPrefs.GetFloat("maxnl") < transform.position.z)
            {
                PlayerPrefs.SetFloat("maxnl", transform.position.z);
            }
        }

        // Mode 1: past 30000 the labels show the reward text and 6 trophies are saved once,
        // guarded by `minizt`; below it the labels show the shortfall text.
        if (PlayerPrefs.GetInt("isminigame") == 1)
        {
            if (transform.position.z > 30000)
            {
                wint1.text = "速度-奖励奖杯3个" + transform.position.z.ToString();
                wint2.text = "速度-奖励奖杯3个" + transform.position.z.ToString();
                if (minizt == 0)
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 6);
                    minizt = 1;
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 99.5f;
                    GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
                }

            }
            else
            {
                wint1.text = "未到达30000,降3杯" + transform.position.z.ToString();
                wint2.text = "未到达30000,降3杯" + transform.position.z.ToString();
            }
        }

        // Modes 2 to 5 follow the same pattern with goals 3000, 7600, 7600 and 7600; mode 3 saves
        // 26 trophies and the rest 6. Unlike mode 1, the SpeedBooster values are set again on
        // every step past the goal.
        if (PlayerPrefs.GetInt("isminigame") == 2)
        {
            if (transform.position.z > 3000)
            {
                wint1.text = "巨大障碍-奖励奖杯3个" + transform.position.z.ToString();
                wint2.text = "巨大障碍-奖励奖杯3个" + transform.position.z.ToString();
                if (minizt == 0)
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 6);
                    minizt = 1;
                }
                GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 99.5f;
                GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
            }
            else
            {
                wint1.text = "未到达3000,降3杯" + transform.position.z.ToString();
                wint2.text = "未到达3000,降3杯" + transform.position.z.ToString();
            }
        }
        if (PlayerPrefs.GetInt("isminigame") == 3)
        {
            if (transform.position.z > 7600)
            {
                wint1.text = "精英-奖励奖杯23个" + transform.position.z.ToString();
                wint2.text = "精英-奖励奖杯23个" + transform.position.z.ToString();
                if (minizt == 0)
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 26);
                    minizt = 1;
                }
                GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 99.5f;
                GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
            }
            else
            {
                wint1.text = "未到达7600,降3杯" + transform.position.z.ToString();
                wint2.text = "未到达7600,降3杯" + transform.position.z.ToString();
            }
        }
        if (PlayerPrefs.GetInt("isminigame") == 4)
        {
            if (transform.position.z > 7600)
            {
                wint1.text = "精英-奖励奖杯3个" + transform.position.z.ToString();
                wint2.text = "精英-奖励奖杯3个" + transform.position.z.ToString();
                if (minizt == 0)
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 6);
                    minizt = 1;
                }
                GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 99.5f;
                GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
            }
            else
            {
                wint1.text = "未到达7600,降3杯" + transform.position.z.ToString();
                wint2.text = "未到达7600,降3杯" + transform.position.z.ToString();
            }
        }
        if (PlayerPrefs.GetInt("isminigame") == 5)
        {
            if (transform.position.z > 7600)
            {
                wint1.text = "精英-奖励奖杯3个" + transform.position.z.ToString();
                wint2.text = "精英-奖励奖杯3个" + transform.position.z.ToString();
                if (minizt == 0)
                {
                    PlayerPrefs.SetInt("jb", TrophyCount + 6);
                    minizt = 1;
                }
                GameObject.Find("dqq").GetComponent<SpeedBooster>().dx2 = 99.5f;
                GameObject.Find("dqq").GetComponent<SpeedBooster>().speedmore = 999.9f;
            }
            else
            {
                wint1.text = "未到达7600,降3杯" + transform.position.z.ToString();
                wint2.text = "未到达7600,降3杯" + transform.position.z.ToString();
            }
        }
        //路变化
        if (roadlxing == 0)
        {
            // With `roadlxing` at 0, six independent rolls may pick a variant. Each hits with
            // chance 1 in `RoadChanceMax`, and the highest index hit wins because later hits
            // overwrite earlier ones.
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 1;
            }
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 2;
            }
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 3;
            }
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 4;
            }
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 5;
            }
            if (Random.Range(0, RoadChanceMax) == 0)
            {
                roadlxing = 6;
            }
        }
        if (roadlxing != 0)
        {
            // An active variant reverts to 0 with chance 1 in `RoadChangeRate`/2 (integer
            // division) each step, and any variant but 1 has a further chance of 1 in
            // `RoadChangeRate`×2. E.g. 100 gives 1/50 and 1/200. A value below 2 makes Range(0, 0)
            // return 0, so a variant picked this step reverts at once.
            if (Random.Range(0, RoadChangeRate / 2) == 0)
            {
                roadlxing = 0;
            }
            if (roadlxing != 1)
            {
                if (Random.Range(0, RoadChangeRate * 2) == 0)
                {
                    roadlxing = 0;
                }
            }
        }

        //移动
        float horizontalInput = CrossPlatformInputManager.GetAxis("Horizontal");
        print(horizontalInput);

        float hspeed;
        // Absolute sideways speed, used to cap airborne steering at `turnmax`.
        if (GetComponent<Rigidbody>().velocity.x < 0)
        {
            hspeed = GetComponent<Rigidbody>().velocity.x * -1;
        }
        else
        {
            hspeed = GetComponent<Rigidbody>().velocity.x;
        }


        // Grounded steering: the force scales with the input in [-1, 1], and the model yaws by
        // `TurnSpeed` degrees per second of step time.
        if (jumplidu > 1)
        {
            if (horizontalInput < 0)
            {
                CharacterModel.transform.Rotate(new Vector3(0, -TurnSpeed * Time.deltaTime, 0));
            }
            if (horizontalInput > 0)
            {
                CharacterModel.transform.Rotate(new Vector3(0, TurnSpeed * Time.deltaTime, 0));
            }
            GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0) * speedt * horizontalInput);
        }
        else if (hspeed < turnmax)
        {
            if (horizontalInput < 0)
            {
                CharacterModel.transform.Rotate(new Vector3(0, -TurnSpeed * Time.deltaTime, 0));
            }
            if (horizontalInput > 0)
            {
                CharacterModel.transform.Rotate(new Vector3(0, TurnSpeed * Time.deltaTime, 0));
            }
            // Airborne steering works only while sideways speed is below `turnmax`; with
            // "m01speed" 200 its force is four times stronger.
            if (PlayerPrefs.GetInt("m01speed") == 200)
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0) * speedt * horizontalInput * 4);
            }
            else
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0) * speedt * horizontalInput);
            }
        }

        //路生成
        if (transform.position.z > NextSpawnZ)
        {
            // Places a piece of the current `roadlxing` at `NextSpawnZ`, then moves the spawn
            // point 45 ahead.
            Instantiate(RoadPrefabs[roadlxing], new Vector3(0, 0, NextSpawnZ), Quaternion.identity);
            NextSpawnZ += 45;
            // Past z 50 the index resets after each piece, so a variant lasts one piece unless it
            // is rolled again.
            if (transform.position.z > 50)
            {
                roadlxing = 0;
            }
        }

        // Keyboard controls: Space jumps with the current `jumplidu`, and A and D push sideways;
        // only A also turns the model.
        if (Input.GetKey(KeyCode.Space))
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(0, 10, 0) * jumplidu);
        }

        if (Input.GetKey(KeyCode.A))
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 0) * speedt);
            CharacterModel.transform.Rotate(new Vector3(0, -TurnSpeed * Time.deltaTime, 0));
        }
        if (Input.GetKey(KeyCode.D))
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0) * speedt);
        }

        // When grounded and already faster than `realspeedincome`, a boost of 10 × speed is added
        // on top of the constant 0.5 × speed below.
        if (GetComponent<Rigidbody>().velocity.z > realspeedincome)
        {
            if (jumplidu > 1)
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 10) * speed);
            }
        }

        GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 0.5f) * speed);
        realspeed = GetComponent<Rigidbody>().velocity.z;


        //快进
        if (35 + GetComponent<Rigidbody>().velocity.z * 2 < 90)
            TargetFov = 35 + GetComponent<Rigidbody>().velocity.z * 2;
        // The target is 35 + 2 × forward speed, capped at 90; e.g. speed 20 gives 75, and 30 gives
        // 95, capped to 90. At exactly 27.5 neither branch runs and the previous target stays.
        if (35 + GetComponent<Rigidbody>().velocity.z * 2 > 90)
            TargetFov = 90;

        // While `JumpSkill.IsJumping`, the target widens by 20 and the camera pivot jitters by up
        // to 0.03 around (0, 3, -5).
        if (GetComponent<JumpSkill>().IsJumping)
        {
            TargetFov += 20;
            CameraPivot.transform.localPosition = new Vector3(Random.Range(-0.03f, 0.03f), 3 + Random.Range(-0.03f, 0.03f), -5 + Random.Range(-0.03f, 0.03f));
        }
        else
        {
            CameraPivot.transform.localPosition = new Vector3(0, 3, -5);
        }
        // The FOV moves 0.5 degrees per step toward the target; the one-degree band above the
        // target stops it from flipping back and forth when close.
        if (FollowCamera.fieldOfView > TargetFov + 1)
        {
            FollowCamera.fieldOfView -= 0.5f;
        }
        if (FollowCamera.fieldOfView < TargetFov)
        {
            FollowCamera.fieldOfView += 0.5f;
        }

        // Progress is raw z against the maximum chosen in Start.
        ProgressBar.value = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        // The label updates only once z passes 10, so it keeps its initial text near the start.
        if (transform.position.z > 10)
        {
            DistanceLabel.text = transform.position.z.ToString();
        }
    }
}
