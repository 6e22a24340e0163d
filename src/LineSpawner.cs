/*
 * Spawns `levelr1` randomly chosen prefabs, one per frame, at this object's x, its z plus
 * `ZOffset`, and a small random height near zero.
 */
using UnityEngine;

public class LineSpawner : MonoBehaviour
{
    public GameObject[] Prefabs;
    public float ZOffset;
    public int levelr1;
    void Start()
    {
    }
    void Update()
    {
        if (levelr1 > 0)
        {
            Instantiate (Prefabs[Random.Range(0, Prefabs.Length)], new Vector3(transform.position.x,Random.Range(0.1f, -0.1f), transform.position.z+ZOffset), Quaternion.identity);
            levelr1 -= 1;
        }
    }
}
