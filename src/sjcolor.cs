/*
 * Gives an object a one-in-six chance of a random muted color, then each frame spins it about its
 * y axis. When the stored chase speed is positive, it also moves the object toward the main
 * camera. Spin, scale and chase speed are all read from PlayerPrefs in Start.
 */
using UnityEngine;

public class sjcolor : MonoBehaviour
{
    public float SpinSpeed,ChaseSpeed;
    public Transform CameraTransform;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes 10, so there are six outcomes and 5 is one of them.
        if(Random.Range(4,10)==5){
            GetComponent<MeshRenderer>().material.color=new Color(Random.Range(0.5f,0.8f),Random.Range(0.5f,0.8f),Random.Range(0.5f,0.8f));
        }
        SpinSpeed=PlayerPrefs.GetInt("xz7");
        // fd6 is in tenths: 10 keeps the size, and a missing key gives 0, which collapses the
        // scale.
        float scale=PlayerPrefs.GetInt("fd6")*0.1f;
        transform.localScale=new Vector3(transform.localScale.x*scale,transform.localScale.y*scale,transform.localScale.z*scale);
        ChaseSpeed=PlayerPrefs.GetFloat("yd5");
        CameraTransform=Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Spin rate is xz7 × 5 degrees per second.
        transform.Rotate(new Vector3(0,SpinSpeed*Time.deltaTime*5f,0));
        if(ChaseSpeed>0f){
            transform.LookAt(CameraTransform);
            transform.Translate(Vector3.forward*Time.deltaTime*ChaseSpeed);
        }
    }
}
