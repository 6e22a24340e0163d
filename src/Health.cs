using UnityEngine;

/// <summary>
/// The player's health for the run. It starts at the saved starting health "xxdd".
/// </summary>
public class Health : MonoBehaviour
{
    public float xl;
    void Start()
    {
        xl = PlayerPrefs.GetInt("xxdd");
    }
}
