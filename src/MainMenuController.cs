/*
 * Runs the main menu. On Start it loads saved settings and upgrade levels from PlayerPrefs,
 * putting in defaults where a value is missing or too low. It then pays the offline coin reward
 * and may send the player straight to the tutorial or another scene. Each frame, Update writes the
 * sliders back into PlayerPrefs, banks coins above a threshold into the "coinb" count, and turns
 * mouse or touch drags into changes of the s1 slider, which positions ca. Button handlers either
 * spend coins or "coinb" on three upgrades, or write a set of level parameters to PlayerPrefs and
 * load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class MainMenuController : MonoBehaviour
{
    public int coin;//金币总数
    public long timeall;

    public TextMesh timetxt1;//时间文本

    public Text cointext;//金币文本

    /// <summary>
    /// Its value drives the position of ca every frame in Update, and mouse or touch drags change
    /// it.
    /// </summary>
    public Slider s1;//把父物体移动
    public GameObject ca;//把父物体移动
    public TextMesh getcoin3;//离开获得的金币
    public int getcoin2;//离开时获得的金币数
    public RawImage FadeBackground;
    /// <summary>
    /// Stays 0 until closse sets it to 1, 1.7 s after Start. From then on Update shrinks the
    /// offline reward text.
    /// </summary>
    public int OfflineRewardShown;
    /// <summary>
    /// Kept equal to the saved "coinscale". Start loads it and UpgradeCoinMultiplier saves it back
    /// after each purchase.
    /// </summary>
    public int coinsac;//游戏金币获得速度

    //升级界面
    public Text CoinLevelText;
    public Text CoinUpgradeCostText;
    public Transform CoinUpgradeEffectPoint;
    public GameObject CoinUpgradeEffect;


    //开始游戏时的血量
    public GameObject HealthUpgradeEffect;
    public Text HealthText;
    public Text HealthUpgradeCostText;
    public Transform HealthUpgradeEffectPoint;

    //每小时获得的金币
    public GameObject OfflineUpgradeEffect;
    public Text OfflineIncomeText;
    public Text OfflineUpgradeCostText;
    public Transform OfflineUpgradeEffectPoint;

    public int LuckyNumber;
    public TextMesh LuckyNumberText;
    /// <summary>
    /// Kept equal to the saved "xxdd". UpgradeHealth raises it in steps of 100.
    /// </summary>
    public int HealthLevel;//开始游戏时的血量
    public int OfflineIncomeBase;//每小时获得的金币
    /// <summary>
    /// Kept equal to the saved "hjb". It is both the hourly offline income and the price of the
    /// next offline upgrade.
    /// </summary>
    public int OfflineIncomePerHour;//每小时获得的金币
    /// <summary>
    /// Slider values below this threshold move ca along the curved path in Update instead of the
    /// flat one.
    /// </summary>
    public float dissacle0;//水平滚动视角
    public float dissacle;//水平滚动视角
    public float DragDepth;//水平滚动视角
    public TextMesh CoinBankText;
    public Slider MusicSlider;
    public float MusicVolume;
    public Slider sizs;
    public float UiScale;
    public Slider aphs;
    public float UiAlpha;


    public GameObject SettingsCanvas;//UI面板
    public Slider ColorSaturationSlider;
    public Color PreviewColor;
    public Slider RedSlider;
    public Slider GreenSlider;
    public Slider BlueSlider;
    public GameObject PreviewObject;


    /// <summary>
    /// Pointer x from the previous frame. Drag scrolling measures movement from here.
    /// </summary>
    public float LastPointerX;//最后鼠标位置
    /// <summary>
    /// Multiplier that turns a drag across the full screen width into slider units.
    /// </summary>
    public float mysca;
    public int ScreenWidth;//宽度


    public GameObject TutorialPrompt;//教程图片

    void Start()
    {
        Time.timeScale = 1;
        // Clears the mode flags that LoadTestLevel and the minigame buttons set, so they do not
        // carry into a normal run started from this menu.
        PlayerPrefs.SetInt("iscs", 0);
        PlayerPrefs.SetInt("isminigame", 0);//是小游戏
        PlayerPrefs.SetInt("m01speed", 0);//小游戏速度


        //有关设置读取
        if (PlayerPrefs.GetFloat("lmd") < 1)
        {
            // A stored "lmd" below 1 is replaced by 7, and that includes a key never saved, which
            // reads 0. The same pattern follows for "siz" (below 0.1 becomes 1), "aph" (below 0.1
            // becomes 0.7), "hjb", "coinscale" and "xxdd".
            PlayerPrefs.SetFloat("lmd", 7);
            MusicVolume = PlayerPrefs.GetFloat("lmd");
            MusicSlider.value = MusicVolume;
        }
        else
        {
            MusicVolume = PlayerPrefs.GetFloat("lmd");
            MusicSlider.value = MusicVolume;
        }

        if (PlayerPrefs.GetFloat("siz") < 0.1f)
        {
            PlayerPrefs.SetFloat("siz", 1);
            UiScale = PlayerPrefs.GetFloat("siz");
            sizs.value = UiScale;
        }
        else
        {
            UiScale = PlayerPrefs.GetFloat("siz");
            sizs.value = UiScale;
        }
        if (PlayerPrefs.GetFloat("aph") < 0.1f)
        {
            PlayerPrefs.SetFloat("aph", 0.7f);
            UiAlpha = PlayerPrefs.GetFloat("aph");
            aphs.value = UiAlpha;
        }
        else
        {
            UiAlpha = PlayerPrefs.GetFloat("aph");
            aphs.value = UiAlpha;
        }
        if (PlayerPrefs.GetInt("hjb") < 1)
        {
            PlayerPrefs.SetInt("hjb", 1);
            OfflineIncomePerHour = PlayerPrefs.GetInt("hjb");
        }
        else
        {
            OfflineIncomePerHour = PlayerPrefs.GetInt("hjb");
        }


        //有关当前升级值

        LuckyNumber = (System.DateTime.Now.Year + System.DateTime.Now.DayOfYear) % 10 + 17;

        // The number is year plus day of year, taking the last digit and adding 17. So it ranges
        // from 17 to 26 and holds for a whole day; a sum ending in 3 gives 20. It is also saved as
        // "tdlucky".
        LuckyNumberText.text = "今日幸运数字" + LuckyNumber.ToString();

        PlayerPrefs.SetInt("tdlucky", LuckyNumber);
        if (PlayerPrefs.GetInt("coinscale") < 1)
        {
            PlayerPrefs.SetInt("coinscale", 1);
            coinsac = PlayerPrefs.GetInt("coinscale");
        }
        else
        {
            coinsac = PlayerPrefs.GetInt("coinscale");
        }

        // The displayed cost is level times 150, the same charge UpgradeCoinMultiplier takes;
        // level 4 costs 600.
        if (coinsac < 100000000)
        {
            CoinLevelText.text = "等级越高，金币获得越快，当前等级：" + coinsac.ToString();
            CoinUpgradeCostText.text = "升级 需要" + (coinsac * 150).ToString() + "个金币";
        }
        else
        {
            CoinLevelText.text = "已经是最高等级：：1亿级";
            CoinUpgradeCostText.text = "祝您游戏愉快--galnorex";
        }

        //其他

        FadeBackground.CrossFadeAlpha(0, 1f, true);//图层淡出

        coin = PlayerPrefs.GetInt("coin");
        int lastStamp = PlayerPrefs.GetInt("coinget");
        // Whole hours since the year 1, so differences are exact across month and year edges.
        int timenow = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerHour);
        // Hours away times hourly income. For example, 3 hours at 1000 per hour gives 3000 coins.
        // Worked out in long and kept within what the int coin total can still take.
        getcoin2 = (int)System.Math.Min((long)(timenow - lastStamp) * OfflineIncomePerHour, int.MaxValue - coin);
        // Gaps over 100000 hours pay nothing. This covers the first launch, when "coinget" reads 0
        // and timenow - 0 is the whole hour count. A clock set back pays nothing either.
        if ((timenow - lastStamp) > 100000 || timenow < lastStamp)
        {
            getcoin2 = 0;
        }

        PlayerPrefs.SetInt("coin", coin + getcoin2);
        coin += getcoin2;
        getcoin3.text = "你离开时获得了" + getcoin2.ToString() + "个金币";
        // Stamping the current hour means the next launch pays only for time after this one. It is
        // written even when the reward was set to 0, so a clock set back restarts the count from
        // now.
        PlayerPrefs.SetInt("coinget", timenow);


        cointext.text = PlayerPrefs.GetInt("coin").ToString();

        // Once closse has run, Update shrinks the reward text by 0.4 size units per second until
        // its size is no longer positive.
        Invoke("closse", 1.7f);

        //开局血量
        if (PlayerPrefs.GetInt("xxdd") < 1)
        {
            PlayerPrefs.SetInt("xxdd", 100);
            HealthLevel = PlayerPrefs.GetInt("xxdd");
        }
        else
        {
            HealthLevel = PlayerPrefs.GetInt("xxdd");
        }

        OfflineIncomeText.text = "离线时每小时获得的金币：,当前等级：" + OfflineIncomePerHour.ToString();
        // The price of an offline upgrade equals the current hourly rate, so the same number
        // appears in both texts.
        OfflineUpgradeCostText.text = "升级 需要" + OfflineIncomePerHour.ToString() + "个金币";

        HealthText.text = "开始游戏时的血量，当前为：" + HealthLevel.ToString();
        // Health upgrades cost HealthLevel minus 99 of the "coinb" count. That is 1 at the default
        // 100 and 101 after one upgrade to 200.
        HealthUpgradeCostText.text = "升级 需要" + (HealthLevel - 99).ToString() + "个亿币";

        //设置面板
        ColorSaturationSlider.value = PlayerPrefs.GetFloat("csc");

        RedSlider.value = PlayerPrefs.GetFloat("cs1");
        GreenSlider.value = PlayerPrefs.GetFloat("cs2");
        BlueSlider.value = PlayerPrefs.GetFloat("cs3");

        // Read once here. Drag scrolling divides by this width, so a later resize is not picked
        // up.
        ScreenWidth = Screen.width;

        //开启教程
        if (PlayerPrefs.GetInt("isjc") == 0)
        {
            // LoadTutorialScene sets "isjc" to 1 before loading, so this branch runs only until
            // the tutorial has been entered once.
            TutorialPrompt.SetActive(true);
            LoadTutorialScene();
        }

        if (PlayerPrefs.GetInt("l") > 40)
        {
            // When "l" is above 40, "paodujy" is loaded with time slowed to a tenth.
            Time.timeScale = 0.1f;
            SceneManager.LoadScene("paodujy");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from the in-memory total, which the reward and the upgrades change
        // without touching this text.
        cointext.text = coin.ToString();//实时显示金币控制

        CoinBankText.text = PlayerPrefs.GetInt("coinb").ToString();

        cointext.text = coin.ToString();
        // Coins over 110000000 are converted: 100000000 of them become one unit of "coinb". For
        // example, 110000500 becomes 10000500 coins and "coinb" rises by 1, so at least 10000000
        // coins remain after a conversion.
        if (coin > 110000000)
        {
            PlayerPrefs.SetInt("coin", coin - 100000000);
            PlayerPrefs.SetInt("coinb", PlayerPrefs.GetInt("coinb") + 1);
            coin = coin - 100000000;
        }


        //向左时  滚动的原理
        if (s1.value < dissacle0)
        {
            // The two negated factors multiply to (s1 + 50) squared times 0.01, so a slider value
            // of -60 gives dissacle 1.
            dissacle = ((s1.value + 50) * -1) * ((s1.value + 50) * -1) * 0.01f;
            // With x = s1 + (s1 + 50) * dissacle, the position is (x, 4 - x - 50, x + DragDepth).
            // For s1 = -60 that gives x -70, y 24 and z -70 + DragDepth, so ca rises and moves
            // back faster the further left the slider goes.
            ca.transform.position = new Vector3((s1.value) + ((s1.value + 50) * dissacle), 4 + (((s1.value) + ((s1.value + 50) * dissacle)) * -1) - 50, (s1.value) + ((s1.value + 50) * dissacle) + DragDepth);
        }
        else
        {
            // At or above the threshold, ca just follows the slider along x at height 4 and depth
            // -10.
            ca.transform.position = new Vector3(s1.value, 4, -10);
        }




        // Rebuilt every frame from the local clock.
        timetxt1.text = System.DateTime.Now.Year + "年" + System.DateTime.Now.Month
            + "月" + System.DateTime.Now.Day + "日" + System.DateTime.Now.Hour + "时"
            +System.DateTime.Now.Minute + "分" + System.DateTime.Now.Second +
            "秒今年第"+ System.DateTime.Now.DayOfYear + "天  " + System.DateTime.Now.DayOfWeek;

        if (OfflineRewardShown == 1 && getcoin3.characterSize > 0)
        {
            getcoin3.characterSize -= 0.4f * Time.deltaTime;
        }

        // Settings are written to PlayerPrefs every frame, so they persist without a save step.
        // Scale and alpha are then read back and applied to the settings canvas.
        MusicVolume = MusicSlider.value;
        UiAlpha = aphs.value;
        UiScale = sizs.value;
        PlayerPrefs.SetFloat("lmd", MusicSlider.value);
        PlayerPrefs.SetFloat("siz", sizs.value);
        PlayerPrefs.SetFloat("aph", aphs.value);
        PlayerPrefs.SetFloat("csc", ColorSaturationSlider.value);
        UiScale = PlayerPrefs.GetFloat("siz");
        UiAlpha = PlayerPrefs.GetFloat("aph");
        SettingsCanvas.GetComponent<CanvasGroup>().alpha = UiAlpha;
        SettingsCanvas.GetComponent<CanvasScaler>().scaleFactor = UiScale;

        //保存颜色

        PlayerPrefs.SetFloat("cs1", RedSlider.value);
        PlayerPrefs.SetFloat("cs2", GreenSlider.value);
        PlayerPrefs.SetFloat("cs3", BlueSlider.value);
        // The preview colour comes straight from the three sliders, whose saved values Start
        // restored.
        PreviewColor = new Color(RedSlider.value, GreenSlider.value, BlueSlider.value);
        PreviewObject.GetComponent<MeshRenderer>().material.color = PreviewColor;


        //检测鼠标滑动

        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // 记录触摸或鼠标点击的起始位置

            LastPointerX = Input.mousePosition.x;

        }

        // While the button is held, the slider moves by the horizontal pointer change as a
        // fraction of screen width, times mysca. A 100 px move on a 1000 px screen with mysca 50
        // adds 5.
        if (Input.GetMouseButton(0))
        {
            //判断是否点在界面上
            int pointerId = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
            // pointerId is the first touch's finger id, or -1 for the mouse, so pointer movement
            // over UI controls does not scroll.
            if (!EventSystem.current.IsPointerOverGameObject(pointerId))
            {
                // 点击不在UI上时才执行滚动操作
                s1.value = s1.value + (Input.mousePosition.x - LastPointerX) / ScreenWidth * mysca;
            }
            // Updated even over UI, so moving off a control does not make the slider jump.
            LastPointerX = Input.mousePosition.x;
        }
    }
    
    /// <summary>
    /// Saves the music volume, then loads "paodu2". gotopaodu2 loads the same scene without saving.
    /// </summary>
    public void loadtopaodu()//按钮 开始游戏
    {
        PlayerPrefs.SetFloat("lmd", MusicSlider.value);
        SceneManager.LoadScene("paodu2");
    }
    public void gotopaodu2()
    {
        SceneManager.LoadScene("paodu2");

    }


    public void closse()
    {
        OfflineRewardShown = 1;

    }

    //调整游戏各方面

    public void UpgradeCoinMultiplier()
    {
        // Levels below 10000000 can be bought for level times 150 coins. The level doubles while
        // level + 2 is at most 1000 and then grows by 100 per purchase: 512 becomes 1024, then
        // 1124, then 1224.
        if (coinsac < 10000000)
        {
            if (coin >= coinsac * 150)
            {
                coin = coin - coinsac * 150;
                PlayerPrefs.SetInt("coin", coin);
                if (((coinsac + 1) * 2) - coinsac > 1000)
                {
                    coinsac = coinsac + 100;

                }
                else
                {
                    coinsac = coinsac * 2;
                }

                PlayerPrefs.SetInt("coinscale", coinsac);

                Instantiate(CoinUpgradeEffect, CoinUpgradeEffectPoint.position, Quaternion.identity);

                CoinLevelText.text = "等级越高，金币获得越快，当前等级：" + coinsac.ToString();
                CoinUpgradeCostText.text = "升级 需要" + (coinsac * 150).ToString() + "个金币";

            }
            else
            {
                CoinUpgradeCostText.text = "金币不足，需要" + (coinsac * 150).ToString() + "个金币";
            }

        }
        else
        {
            // At or past the cap, the level is pinned to 10000001 and saved, and the max-level
            // texts are shown.
            coinsac = 10000001;
            PlayerPrefs.SetInt("coinscale", coinsac);
            CoinLevelText.text = "已经是最高等级：：10000001级";
            CoinUpgradeCostText.text = "祝您游戏愉快--galnorex";
        }



    }

    public void UpgradeHealth()
    {
        // Pays from the saved "coinb" count. Each purchase adds 100 health and raises the next
        // cost by 100.
        if (PlayerPrefs.GetInt("coinb") >= HealthLevel - 99)
        {
            PlayerPrefs.SetInt("coinb", PlayerPrefs.GetInt("coinb") - (HealthLevel - 99));
            PlayerPrefs.SetInt("coin", coin);
            HealthLevel = HealthLevel + 100;
            PlayerPrefs.SetInt("xxdd", HealthLevel);
            Instantiate(HealthUpgradeEffect, HealthUpgradeEffectPoint.position, Quaternion.identity);
            HealthText.text = "开始游戏时的血量，当前为：" + HealthLevel.ToString();
            HealthUpgradeCostText.text = "升级 需要" + (HealthLevel - 99).ToString() + "个亿币";
        }
        else
        {
            HealthUpgradeCostText.text = "亿币不足，需要" + (HealthLevel - 99).ToString() + "个亿币";
        }


    }
    public void UpgradeOfflineIncome()
    {
        // The cap check and the price both use the saved "hjb". Each purchase adds 1000 coins per
        // hour and saves the new rate as "hjb". Starting from the default 1: pay 1 and the rate
        // becomes 1001, then pay 1001 and it becomes 2001.
        if (PlayerPrefs.GetInt("hjb") <= 100000000)
        {
            if (coin >= PlayerPrefs.GetInt("hjb"))
            {
                coin = coin - PlayerPrefs.GetInt("hjb");
                OfflineIncomePerHour = OfflineIncomePerHour + 1000;
                OfflineIncomeText.text = "离线时每小时获得的金币：,当前等级：" + OfflineIncomePerHour.ToString();
                OfflineUpgradeCostText.text = "升级 需要" + OfflineIncomePerHour.ToString() + "个金币";
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("hjb", OfflineIncomePerHour);
            }
            else
            {
                OfflineUpgradeCostText.text = "金币不足，需要" + OfflineIncomePerHour.ToString() + "个金币";
            }
        }
        else
        {
            OfflineUpgradeCostText.text = "已经是满级：100000000、小时";
        }


    }

    /// <summary>
    /// Fades to opaque over 0.3 s and saves the settings. gotosp then loads the shop 1 s later,
    /// after the fade has finished.
    /// </summary>
    public void loadtoshop()
    {
        FadeBackground.CrossFadeAlpha(1, 0.3f, true);//图层淡入
        PlayerPrefs.SetFloat("lmd", MusicSlider.value);
        PlayerPrefs.SetFloat("siz", sizs.value);
        PlayerPrefs.SetFloat("aph", aphs.value);
        Invoke("gotosp", 1);
    }
    public void gotosp()
    {
        SceneManager.LoadScene("shop");
    }
    /// <summary>
    /// Marks the tutorial as seen before loading "paodu4".
    /// </summary>
    public void LoadTutorialScene()
    {
        PlayerPrefs.SetInt("isjc", 1);
        SceneManager.LoadScene("paodu4");
    }


    /// <summary>
    /// Writes the six level keys that levelinkt also writes, "ld" as the label and "iscs" as a
    /// flag, then loads "paodu2". The minigame buttons below do the same with their own values and
    /// an "isminigame" number from 1 to 5.
    /// </summary>
    public void LoadTestLevel()
    {
        PlayerPrefs.SetInt("xz7", 0);
        PlayerPrefs.SetInt("fd6", 10);
        PlayerPrefs.SetInt("rx", 5);
        PlayerPrefs.SetInt("sw", 0);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 0);
        PlayerPrefs.SetString("ld", "测试");
        PlayerPrefs.SetInt("iscs", 1);
        SceneManager.LoadScene("paodu2");
    }
    public void minigame01()
    {
        // Only this mode sets "m01speed". Start resets it to 0 on the next visit to the menu.
        PlayerPrefs.SetInt("m01speed", 200);
        PlayerPrefs.SetInt("xz7", 0);
        PlayerPrefs.SetInt("fd6", 30);
        PlayerPrefs.SetInt("rx", 1);
        PlayerPrefs.SetInt("sw", 0);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 0);
        PlayerPrefs.SetString("ld", "创新跑毒-速度");
        PlayerPrefs.SetInt("isminigame", 1);
        SceneManager.LoadScene("paodu2");
    }
    public void minigame02()
    {
        PlayerPrefs.SetInt("xz7", 0);
        PlayerPrefs.SetInt("fd6", 50);
        PlayerPrefs.SetInt("rx", 2);
        PlayerPrefs.SetInt("sw", 0);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 0);
        PlayerPrefs.SetString("ld", "创新跑毒-巨大障碍");
        PlayerPrefs.SetInt("isminigame", 2);
        SceneManager.LoadScene("paodu2");
    }
    public void minigame03()
    {
        PlayerPrefs.SetInt("xz7", 5);
        PlayerPrefs.SetInt("fd6", 50);
        PlayerPrefs.SetInt("rx", 5);
        PlayerPrefs.SetInt("sw", 13);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 1);
        PlayerPrefs.SetString("ld", "创新跑毒-精英");
        PlayerPrefs.SetInt("isminigame", 3);
        SceneManager.LoadScene("paodu2");
    }
    public void minigame04()
    {
        PlayerPrefs.SetInt("xz7", 0);
        PlayerPrefs.SetInt("fd6", 10);
        PlayerPrefs.SetInt("rx", 5);
        PlayerPrefs.SetInt("sw", 0);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 0);
        PlayerPrefs.SetString("ld", "创新跑毒-二次元");
        PlayerPrefs.SetInt("isminigame", 4);
        SceneManager.LoadScene("paodu2");
    }
    public void minigame05()
    {
        PlayerPrefs.SetInt("xz7", 0);
        PlayerPrefs.SetInt("fd6", 10);
        PlayerPrefs.SetInt("rx", 5);
        PlayerPrefs.SetInt("sw", 0);
        PlayerPrefs.SetInt("sz", 10);
        PlayerPrefs.SetFloat("yd5", 0);
        // Mode 5 makes levelsongbbingame switch off the light and ambient lighting and use the
        // dark skybox.
        PlayerPrefs.SetString("ld", "创新跑毒-dark");
        PlayerPrefs.SetInt("isminigame", 5);
        SceneManager.LoadScene("paodu2");
    }


    /// <summary>
    /// Fades quickly to opaque without loading a scene.
    /// </summary>
    public void FadeInBackground()
    {
        FadeBackground.CrossFadeAlpha(1, 0.1f, true);
    }


    public void gotochuangyipaodu()
    {
        // Update moves ca to match this value on the next frame.
        s1.value = 35;
    }

}
