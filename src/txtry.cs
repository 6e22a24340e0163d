using UnityEngine;

public class txtry : MonoBehaviour
{
    // Start is called before the first frame update
    public float turnspeed;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // turnspeed is in degrees per second, independent of frame rate.
        transform.Rotate(new Vector3(0, turnspeed, 0)*Time.deltaTime);
    }
}
