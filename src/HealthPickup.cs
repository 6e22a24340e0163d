/*
 * Spawns at a random size. When the object named "pl" enters its trigger, it spawns an effect,
 * raises that object's Health.xl by ten times levelsj (capped by a PlayerPrefs int) and destroys
 * itself.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
    public Transform PlayerTransform;
    public float levelsj;
    public GameObject PickupEffect;


    void Start()
    {
        levelsj = Random.Range(0.5f, 5.0f);

        transform.localScale = new Vector3(levelsj, levelsj, levelsj);

        PlayerTransform = GameObject.Find("pl").transform;
    }

	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (PlayerTransform.gameObject == col.gameObject)
        {
            
                Instantiate(PickupEffect, new Vector3(transform.position.x, transform.position.y + 1.8f, transform.position.z), Quaternion.identity);
                // Example: levelsj 2.5 adds 25; with xl 80 and a cap of 100, 105 is not below 100,
                // so xl becomes 100.
                if ((PlayerTransform.gameObject.GetComponent<Health>().xl+levelsj*10) < PlayerPrefs.GetInt("xxdd"))
                {
                    PlayerTransform.gameObject.GetComponent<Health>().xl = PlayerTransform.gameObject.GetComponent<Health>().xl + levelsj * 10;

                }
                else
                {
                    PlayerTransform.gameObject.GetComponent<Health>().xl = PlayerPrefs.GetInt("xxdd");

                }
                Destroy(gameObject);
            
        }
    }
}
