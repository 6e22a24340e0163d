/*
 * Fills a stretch of water with floating objects. It spawns one randomly chosen prefab per frame
 * until SpawnCount have appeared, each at the integer water height from the "sw" preference with a
 * small random bob, offset along z by ZOffset from this object.
 */
using UnityEngine;

public class scinwater : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] SpawnPrefabs; // 数组
    public GameObject RareSpawnPrefab;

    public float ZOffset;
    public int levelr1;
    public float scxlength;
    public float WaterHeight;
    public float WaterHeightOffset;
    public int SpawnCount;
    public int RareSpawnChance;
    private void Awake()
    {
        levelr1 = SpawnCount;
        WaterHeight = PlayerPrefs.GetInt("sw");
        // The integer Range excludes its upper bound, so the rare object appears with chance
        // 1/RareSpawnChance when that is above 2, and never when it is 2 or less.
        if (Random.Range(0, RareSpawnChance) == 2)
        {
            Instantiate(RareSpawnPrefab, new Vector3(Random.Range(40, 50), WaterHeight + Random.Range(0.1f, -0.1f) + WaterHeightOffset, ZOffset + transform.position.z), Quaternion.identity);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (levelr1 > 0)
        {
            // The prefab index uses the integer Range with its upper bound excluded, so it always
            // falls inside the array.
            Instantiate(SpawnPrefabs[Random.Range(0, SpawnPrefabs.Length)], new Vector3(Random.Range(scxlength, -scxlength), WaterHeight + Random.Range(0.1f, -0.1f) + WaterHeightOffset, Random.Range(20, -20) + ZOffset + transform.position.z), Quaternion.identity);
            levelr1 -= 1;
        }
    }
}
