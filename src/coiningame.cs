using UnityEngine;

/// <summary>
/// Coins during the run: starts at the saved "coin" and earns the coin level "coinscale" every
/// second. finalcoin is what setting saves when the run ends.
/// </summary>
public class coiningame : MonoBehaviour
{
    public int coinn;
    public int finalcoin;
    public float cointime;
    void Start()
    {
        coinn = PlayerPrefs.GetInt("coin");
    }

    // Update is called once per frame
    void Update()
    {
        cointime += Time.deltaTime;
        while (cointime >= 1f)
        {
            cointime -= 1f;
            coinn += PlayerPrefs.GetInt("coinscale");
        }
        finalcoin = coinn;
    }
}
