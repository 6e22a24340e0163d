/*
 * Runs a shop screen whose items sit 10 units apart on a carousel moved by a slider. The arrow
 * buttons queue ±10 of scroll, which FixedUpdate feeds in 0.5 per step. When no scroll is pending,
 * it eases the slider to the nearest item and shows that item's name, price and owned or in-use
 * state. Owned items, the item in use and coins persist through PlayerPrefs, and the bonus of the
 * item in use is written under "jc".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class shopkt : MonoBehaviour
{
    // Start is called before the first frame update
    public Text sthcostt;
    public int coinn;
    public Text coint;
    public int[] havesth; //0没有 1有 
    public int[] sthcost;
    public int isused;
    public int sthislook;
    public Text sthislookt;
    public string[] sthname;
    public string[] sthdetail;
    public Text sthnamet;
    public Text sthnamet2;
    public Text sthdetailt;

    public Slider ScrollSlider;
    public GameObject Carousel;
    public float ScrollTarget;
    public GameObject buybutton;
    public GameObject isuse;
    public GameObject isbuy;

    public Material[] SkyboxMaterials;
    public float[] jiac1;
    void Start()
    {
        for (int i = 0; i < havesth.Length; i++)
        {

            // A missing key reads as 0, meaning not owned.
            havesth[i] = PlayerPrefs.GetInt("havesth" + i);
        }
        isused = PlayerPrefs.GetInt("used");
    }

    // Update is called once per frame
    void Update()
    {
        Carousel.transform.position = new Vector3(ScrollSlider.value, 0, -5);

        coinn = PlayerPrefs.GetInt("coin");
        coint.text = "拥有金币" + coinn.ToString();
        for (int i = 0; i < havesth.Length; i++)
        {

            // Ownership and the item in use are written back every frame, which is how BuyItem and
            // UseItem persist.
            PlayerPrefs.SetInt("havesth" + i, havesth[i]);
        }

        PlayerPrefs.SetInt("used", isused);
    }


    void FixedUpdate()
    {
        print(ScrollSlider.value % 10);
        if (ScrollTarget == 0)
        {
            // Snapping works on the remainder within each 10-unit cell: below 5 it moves down,
            // above 5 it moves up, and exactly 5 stays. C# keeps the sign of the dividend, so
            // negative slider values match neither test.
            if (ScrollSlider.value % 10 > 0 && ScrollSlider.value % 10 < 5)
            {
                ScrollSlider.value = ScrollSlider.value - 0.2f;
            }
            if (ScrollSlider.value % 10 > 5)
            {
                ScrollSlider.value = ScrollSlider.value + 0.2f;
            }
            // The carousel x maps to an item index: x = 20 gives 3. The cast truncates toward
            // zero, so x from -9.9 to 9.9 all give 1. Every array here must be long enough for the
            // largest index.
            sthislook = (int)(Carousel.transform.position.x / 10f + 1f);
            sthislookt.text = "商品编号：" + sthislook.ToString();
            sthnamet.text = sthname[sthislook];
            sthnamet2.text = sthname[sthislook];
            sthdetailt.text = sthdetail[sthislook];
            sthcostt.text = "售价：" + sthcost[sthislook].ToString();
            if (havesth[sthislook] == 1)
            {
                isbuy.SetActive(true);
                buybutton.SetActive(false);
                if (sthislook == isused)
                {
                    isuse.SetActive(true);
                    isbuy.SetActive(false);
                }
                else { isuse.SetActive(false); }
            }
            if (havesth[sthislook] == 0)
            {
                isbuy.SetActive(false);
                isuse.SetActive(false);
                // The cost must be strictly below the coins.
                if (sthcost[sthislook] < coinn)
                {
                    buybutton.SetActive(true);
                }
            }

        }

        // Each button press adds 10, drained in twenty 0.5 steps. 0.5 is exact in floating point,
        // so the target returns to exactly 0 and snapping resumes.
        if (ScrollTarget > 0)
        {
            ScrollSlider.value = ScrollSlider.value + 0.5f;
            ScrollTarget = ScrollTarget - 0.5f;
        }
        if (ScrollTarget < 0)
        {
            ScrollSlider.value = ScrollSlider.value - 0.5f;
            ScrollTarget = ScrollTarget + 0.5f;
        }
        // The skybox follows the item being viewed, not the item in use.
        RenderSettings.skybox = SkyboxMaterials[sthislook];
        PlayerPrefs.SetFloat("jc", jiac1[isused]);

    }

    public void SetSkybox(Material skybox)
    {
        RenderSettings.skybox = skybox;
    }
    public void ScrollRight()
    {
        ScrollTarget = ScrollTarget + 10f;
    }
    public void ScrollLeft()
    {
        ScrollTarget = ScrollTarget - 10f;
    }
    public void LoadMainScene()
    {
        SceneManager.LoadScene("pdkt2");
    }

    public void BuyItem()
    {
        // Needs more coins than the price: 100 coins cannot buy a 100-coin item. coinn is the
        // value Update last read.
        if (coinn - sthcost[sthislook] > 0)
        {
            coinn = coinn - sthcost[sthislook];
            PlayerPrefs.SetInt("coin", coinn);
            havesth[sthislook] = 1;
        }

    }
    public void UseItem()
    {
        // Records the viewed index as in use. Update stores it under "used", and FixedUpdate
        // writes its jiac1 entry under "jc".
        isused = sthislook;
    }


}
