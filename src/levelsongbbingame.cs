/*
 * Applies the saved challenge in the game scene. Start reads level, type, strength and label from
 * PlayerPrefs, finds the player and water objects by name, and sets player mass or dark lighting
 * when its mode applies. Update spins the light for type 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelsongbbingame : MonoBehaviour
{
    public int level;
    public int ChallengeType;
    public int ChallengeStrength;
    public int ChallengeValue;
    public GameObject lightingame1;
    public GameObject wateringame;
    public Text showlevel;
    public Text ChallengeText;
    public GameObject Player;
    public int Trophies;
    public Material darksky;

    void Start()
    {
        Player = GameObject.Find("pl");
        Trophies = PlayerPrefs.GetInt("jb");
        level = (int)((Trophies - (Trophies % 5)) * 0.2f);
        ChallengeType = PlayerPrefs.GetInt("xj1");
        ChallengeStrength = PlayerPrefs.GetInt("xj2");
        ChallengeValue = PlayerPrefs.GetInt("xj3");
        ChallengeText.text = PlayerPrefs.GetString("ld");
        showlevel.text = "Level:"+level;

        if (PlayerPrefs.GetInt("hz") < 4)
        {
            wateringame = GameObject.Find("wl");
        }
        else
        {
            wateringame = GameObject.Find("wh");
        }

        if (ChallengeType == 4)
        {
            // Mass is "sz" times 0.1, so the default 10 gives a mass of 1.
            Player.GetComponent<Rigidbody>().mass = PlayerPrefs.GetInt("sz")*0.1f;
        }
        if (PlayerPrefs.GetInt("isminigame") == 5)
        {
            lightingame1.GetComponent<Light>().intensity = 0;
            RenderSettings.ambientIntensity = 0;
            RenderSettings.reflectionIntensity = 0;
            RenderSettings.skybox = darksky;
        }


    }
    void Update()
    {

        if (ChallengeType == 1)
        {
            // Rotates by strength times 3 degrees per second about x. Strength 10 gives 30 degrees
            // per second, a full turn every 12 s.
            lightingame1.transform.Rotate(new Vector3(ChallengeStrength * Time.deltaTime * 3, 0, 0));
        }

    }
}
