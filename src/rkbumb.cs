using UnityEngine;

public class rkbumb : MonoBehaviour
{
    public GameObject ExplosionEffect;
    
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Any trigger contact spawns the effect 3 units below and removes this object.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        Instantiate (ExplosionEffect, new Vector3(transform.position.x, transform.position.y-3, transform.position.z), Quaternion.identity);
        Destroy(gameObject);
        
    }
    
}
