/*
 * Spawns `levelr1` random prefabs, one per frame, high above and to either side of this object.
 * Each is given a random uniform scale between 0.3 and 3, and `SpawnedObject` keeps only the
 * latest.
 */
using UnityEngine;

public class SkySpawner : MonoBehaviour
{
    public GameObject[] Prefabs;
    public float ZOffset;
    public int levelr1;
    public GameObject SpawnedObject;
    void Start()
    {
    }
    void Update()
    {
        if (levelr1 > 0)
        {
            SpawnedObject = Instantiate (Prefabs[Random.Range(0, Prefabs.Length)], new Vector3(transform.position.x+Random.Range(-60f, 60f),Random.Range(40f, 200f), transform.position.z+ZOffset), Quaternion.identity);
            float scale = Random.Range(0.3f, 3f);
            SpawnedObject.transform.localScale = new Vector3(scale, scale, scale);
            levelr1 -= 1;
        }
    }
}
