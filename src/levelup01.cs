/*
 * Steps through a short sequence of full-screen pages before loading "pdkt2". Start lays out the
 * title, shadow, subtitle and button by screen size and fills pages 2 to 5 with trophy, coin,
 * "coinb" and level counts. FixedUpdate runs the fade and copies the array entries at PageIndex
 * into the UI. The button calls FadeOutAndAdvance, which starts a fade-out and moves to the next
 * page 0.25 s later; reaching page 6 loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelup01 : MonoBehaviour
{
    public int PageIndex;
    public string[] PageTitles;
    public string[] PageSubtitles;
    public string[] PageButtonTexts;
    public Color[] TitleColors;
    public Color[] SubtitleColors;
    public Color[] TitleShadowColors;
    public Color[] ButtonColors;
    public Color[] ButtonTextColors;
    public Text TitleText;
    public Text TitleShadowText;
    public Text SubtitleText;

    public RectTransform ButtonPanel;
    public GameObject TrophyPanel;
    public RawImage RewardImage;
    public GameObject lpcoin;
    public GameObject CoinBankPanel;
    public Text EntryText;
    public CanvasGroup Fader;
    public int FadeDirection;


    void Start()
    {
        PageIndex = 1;

        //窗口长宽设置根据Screen

        TitleText.rectTransform.position = new Vector2(Screen.width / 2, Screen.height / 4 * 3);
        // Integer division places the title over the top half, centred at 3/4 height, the button
        // in the lower-right quarter and the subtitle in the lower-left. At 1920x1080 the title
        // centre is (960, 810).
        TitleText.rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height / 2);
        TitleShadowText.GetComponent<RectTransform>().position = new Vector2(Screen.width / 2, Screen.height / 4 * 3);
        TitleShadowText.rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height / 2);
        ButtonPanel.position = new Vector2(Screen.width / 4 * 3, Screen.height / 4);
        ButtonPanel.sizeDelta = new Vector2(Screen.width / 2, Screen.height / 2);
        SubtitleText.rectTransform.position = new Vector2(Screen.width / 4, Screen.height / 4);
        SubtitleText.rectTransform.sizeDelta = new Vector2(Screen.width / 2, Screen.height / 2);

        //参数 如金币
        PageTitles[2] = "奖杯：" + PlayerPrefs.GetInt("jb").ToString();
        PageTitles[3] = "金币：" + PlayerPrefs.GetInt("coin").ToString();
        PageTitles[4] = "亿币：" + PlayerPrefs.GetInt("coinb").ToString();
        // Same level formula as levelinkt: trophies divided by 5, rounded down.
        PageTitles[5] = "当前等级—Level" + ((int)((PlayerPrefs.GetInt("jb") - (PlayerPrefs.GetInt("jb") % 5)) * 0.2f)).ToString();

        Time.timeScale = 1;
    }

    void FixedUpdate()
    {
        // Alpha changes by 0.1 per fixed step. Fading out for ten steps reaches 0, which flips the
        // direction to fade back in until reaching 1 stops it.
        if (FadeDirection == 1) { Fader.alpha = Fader.alpha + 0.1f; }
        if (FadeDirection == -1) { Fader.alpha = Fader.alpha - 0.1f; }
        if (Fader.alpha <= 0) { FadeDirection = 1; }
        if (Fader.alpha >= 1) { FadeDirection = 0; }

        // The arrays are read at PageIndex before the page-6 check, so each one needs an entry at
        // index 6.
        TitleText.text = PageTitles[PageIndex];
        TitleShadowText.text = PageTitles[PageIndex];
        SubtitleText.text = PageSubtitles[PageIndex];
        TitleText.color = TitleColors[PageIndex];
        TitleShadowText.color = TitleShadowColors[PageIndex];
        SubtitleText.color = SubtitleColors[PageIndex];
        ButtonPanel.GetComponent<RawImage>().color = ButtonColors[PageIndex];
        ButtonPanel.GetComponentInChildren<Text>().text = PageButtonTexts[PageIndex];
        ButtonPanel.GetComponentInChildren<Text>().color = ButtonTextColors[PageIndex];
        if (PageIndex ==6)
        {
            Camera.main.GetComponent<adsvungle>().canplay = 1;
            SceneManager.LoadScene("pdkt2");
        }
    }
    public void FadeOutAndAdvance()
    {
        FadeDirection = -1;
        Invoke("AdvancePage", 0.25f);
        if (PageIndex == 5)
        {
            // Leaving page 5 sets canplay on the main camera's adsvungle component, as page 6 does
            // again before loading.
            Camera.main.GetComponent<adsvungle>().canplay = 1;
        }

    }
    public void AdvancePage()
    {
        PageIndex = PageIndex + 1;
    }

}
