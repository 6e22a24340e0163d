/*
 * Reads a count from the saved "rx" preference in Awake. Then it spawns one random prefab per
 * frame until the count reaches zero, scattered across ±`scxlength` in x, near `BaseY` in height
 * and with a random z offset.
 */
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
    public GameObject[] Prefabs;
    public float ZOffset;
    public int levelr1;
    public float scxlength;
    public float BaseY;
    private void Awake()
    {
        levelr1 = PlayerPrefs.GetInt("rx");
    }
    void Update()
    {
        if (levelr1 > 0)
        {
            Instantiate (Prefabs[Random.Range(0, Prefabs.Length)], new Vector3(Random.Range(scxlength, -scxlength), BaseY+Random.Range(0.1f, -   0.1f), Random.Range(20, -20)+ZOffset+transform.position.z), Quaternion.identity);
            levelr1 -= 1;
        }
    }
}
