using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class mturn : MonoBehaviour
{
    // Start is called before the first frame update
    public int speed;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A speed of 0 falls back to 33 degrees per second. Negative values turn the other way.
        if (speed == 0)
        {
            transform.Rotate(new Vector3(0, 33f * Time.deltaTime, 0));
        }
        else
        {
            transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
        }

    }
}
