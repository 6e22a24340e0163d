using UnityEngine;

/// <summary>
/// Destroys this object once it is more than DespawnDistance behind the player along z.
/// </summary>
public class pdinrood : MonoBehaviour
{

    public Transform PlayerTransform;
    public float DespawnDistance;
    
    // Start is called before the first frame update
    void Start()
    {
        PlayerTransform = GameObject.Find("pl").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Only z is compared, so side or height distance never triggers removal.
        if (transform.position.z < PlayerTransform.position.z - DespawnDistance)
        {
            Destroy(gameObject);
        }
    }
    
}
