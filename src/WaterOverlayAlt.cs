using UnityEngine;
using UnityEngine.UI;

public class WaterOverlayAlt : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject PlayerCamera;
    public RawImage cwater;
    public float jian;

    void Start()
    {
        PlayerCamera = Camera.main.gameObject;
        cwater.CrossFadeAlpha(0f, 0.1f, true);
    }

    // Update is called once per frame
    void Update()
    {
        print(PlayerCamera.transform.position.y - (transform.position.y - jian));
        if (PlayerCamera.transform.position.y <transform.position.y - jian)
        {
            // Same depth test as the other overlay, but it fades in to 0.6 opacity.
            cwater.CrossFadeAlpha(0.6f, 0.1f,true);
        }
        else
        {
             cwater.CrossFadeAlpha(0f, 0.5f, true);
        }
    }
  
}
