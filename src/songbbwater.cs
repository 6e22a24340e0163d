using UnityEngine;
using UnityEngine.UI;

public class songbbwater : MonoBehaviour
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
        // Fades in to half opacity once the main camera is more than jian below this object's y,
        // and fades out above that.
        if (PlayerCamera.transform.position.y <transform.position.y - jian)
        {
            cwater.CrossFadeAlpha(0.5f, 0.1f,true);
        }
        else
        {
             cwater.CrossFadeAlpha(0f, 0.5f, true);
        }
    }
  
}
