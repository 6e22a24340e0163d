using UnityEngine;

/// <summary>
/// Keeps this object at x 0 and the saved "sw" height, level with the player's z.
/// </summary>
public class plspeed : MonoBehaviour
{
    public Transform PlayerTransform;
    public int HeightOffset;
    
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "pl" in the scene at start.
        PlayerTransform = GameObject.Find("pl").transform;
        HeightOffset = PlayerPrefs.GetInt("sw");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(0, HeightOffset, PlayerTransform.position.z);
    }
}
