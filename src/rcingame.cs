/*
 * Switches the scene camera to a fixed view behind the player when the "rc" preference is 1. It
 * does this by turning off the AutoCam and hiding one object. Any other value leaves the automatic
 * camera in charge.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class rcingame : MonoBehaviour
{
    public AutoCam AutoCamera;
    public int ViewMode;
    public Transform CameraTransform;
    public Transform PlayerTransform;
    public GameObject HiddenObject;
    // Start is called before the first frame update
    void Start()
    {
        ViewMode = PlayerPrefs.GetInt("rc");
        if (ViewMode == 1)
        {
            AutoCamera.enabled=false;
            HiddenObject.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ViewMode == 1)
        {

            // The camera is set every frame to the player's position plus (0, -1.5, +5.5), with a
            // 60° field of view, so it follows without rotating.
            CameraTransform.position=new Vector3(PlayerTransform.position.x,PlayerTransform.position.y-1.5f,PlayerTransform.position.z+5.5f);
            CameraTransform.gameObject.GetComponent<Camera>().fieldOfView = 60;
        }
    }
}
