/*
 * Damages the player each physics step it stays inside this object's trigger and keeps a marker
 * object beside it, then parks the marker far below the scene when the player leaves. Start looks
 * both objects up by name, so they must exist when the scene starts.
 */
using UnityEngine;

public class DamageZoneEffect : MonoBehaviour
{
    public GameObject ZoneMarker;
    public Transform PlayerTransform;
    public float DamagePerTick;
    // Start is called before the first frame update
    void Start()
    {
        ZoneMarker=GameObject.Find("za2efffind");
        PlayerTransform=GameObject.Find("pl").transform;
    }

    // Update is called once per frame
    void Update()
    {}
    void OnTriggerStay(Collider col) {
        if(PlayerTransform.gameObject==col.gameObject){
            ZoneMarker.transform.position=new Vector3(col.transform.position.x,1.5f,col.transform.position.z-0.7f);
            // OnTriggerStay runs once per physics step while the player overlaps, so the damage
            // per second scales with the fixed timestep.
            PlayerTransform.GetComponent<Health>().xl-=DamagePerTick;
        }
    }
    void OnTriggerExit(Collider col) {
        if(PlayerTransform.gameObject==col.gameObject){
            ZoneMarker.transform.position=new Vector3(0f,-99f,0f);
        }
    }
}
