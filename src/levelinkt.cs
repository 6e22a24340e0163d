/*
 * Picks the current level's challenge from the trophy count and passes it to the game scene
 * through PlayerPrefs. Start derives the level from "jb" and reads type, strength and value from
 * three parallel arrays at that index. It writes the six shared level keys for that type, then
 * saves type, strength, value and a label as "xj1" to "xj3" and "ld", which levelsongbbingame
 * reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelinkt : MonoBehaviour
{
    public int level;
    public int[] ChallengeTypes;
    public int[] ChallengeStrengths;
    public int[] ChallengeValues;
    public string ChallengeName;
    public Text levelshow;
    public Text ChallengeText;
    public Text MaxNlText;
    public int Trophies;
    public Text TrophiesText;


    void Start()
    {
        Trophies = PlayerPrefs.GetInt("jb");
        // Subtracting the remainder by 5 and multiplying by 0.2 is the trophy count divided by 5,
        // rounded down: 23 trophies give level 4.
        level = (int)((Trophies - (Trophies % 5)) * 0.2f);
        // Below 7 trophies, 7 is stored and the level is computed from it.
        if (Trophies < 7)
        {
            // This makes the lowest level 1, since 7 trophies give 5 times 0.2.
            PlayerPrefs.SetInt("jb", 7);
            Trophies = PlayerPrefs.GetInt("jb");
            level = (int)((Trophies - (Trophies % 5)) * 0.2f);
        }
        levelshow.text = "Level" + level.ToString();
        // Each of the three arrays needs an entry at every reachable level; an index past the end
        // throws here.
        int challengeType = ChallengeTypes[level];
        int challengeStrength = ChallengeStrengths[level];
        int challengeValue = ChallengeValues[level];
        string nameText = "加载错误！！！";
        // Every branch writes all six parameters. Only the one matching the challenge type takes
        // the strength, and an unknown type leaves the earlier values untouched.
        if (challengeType == 1)
        {
            nameText = "昼夜循环危机";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", 0);
        }
        // Built for every type. For type 1, branch 1 writes only fixed values, so the strength
        // appears only in this label and in "xj2", which the game scene uses to spin the light.
        string strengthText = "强度" + challengeStrength;
        if (challengeType == 2)
        {
            nameText = "更多障碍";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("rx", challengeStrength);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", 0);
        }
        if (challengeType == 3)
        {
            nameText = "水位上涨";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sw", challengeStrength);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", 0);
        }
        if (challengeType == 4)
        {
            nameText = "重力变化";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("sz", challengeStrength);
            PlayerPrefs.SetFloat("yd5", 0);
        }
        if (challengeType == 5)
        {
            nameText = "物体移动";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", challengeStrength);
        }
        if (challengeType == 6)
        {
            nameText = "物体放大";
            PlayerPrefs.SetInt("xz7", 0);
            PlayerPrefs.SetInt("fd6", challengeStrength);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", 0);
        }
        if (challengeType == 7)
        {
            nameText = "物体旋转";
            PlayerPrefs.SetInt("xz7", challengeStrength);
            PlayerPrefs.SetInt("fd6", 10);
            PlayerPrefs.SetInt("rx", 5);
            PlayerPrefs.SetInt("sw", 0);
            PlayerPrefs.SetInt("sz", 10);
            PlayerPrefs.SetFloat("yd5", 0);
        }

        ChallengeText.text = nameText + " " + strengthText;
        PlayerPrefs.SetInt("xj1", challengeType);
        PlayerPrefs.SetInt("xj2", challengeStrength);
        PlayerPrefs.SetInt("xj3", challengeValue);
        // The name and the strength are joined without a space here, unlike in ChallengeText.
        PlayerPrefs.SetString("ld", nameText + strengthText);
        MaxNlText.text = PlayerPrefs.GetFloat("maxnl").ToString();

    }
    void Update()
    {
        // Recomputed every frame from the field, which only Start sets.
        level = (int)((Trophies - (Trophies % 5)) * 0.2f);
        TrophiesText.text = Trophies.ToString();

    }

}
