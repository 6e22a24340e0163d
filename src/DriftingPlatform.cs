/*
 * Each physics step pushes the body along +z with a speed that is nudged toward keeping it keepin
 * units ahead of TargetPlatform and clamped to [speedmin, speedmax]. Sideways, a force
 * proportional to the distance pulls x toward centre, which flips to -22 past x = 15 and to 22
 * past x = -15, so the body swings back and forth.
 */
using UnityEngine;

public class DriftingPlatform : MonoBehaviour {
	public GameObject TargetPlatform;
	public float speed;
	public float speedautochange;
	public float keepin;
	public float keeplength;
	public float centre;
	public float speedt;
	public float chaj;
	public float speedmin;
	public float speedmax;
	public TextMesh StatusLabel;
	void Start () {
	
	}
	void FixedUpdate(){
		GetComponent<Rigidbody>().AddForce (new Vector3(0,0,1)*speed);
		// Each step moves speed by speedautochange toward the target offset, and exact equality
		// leaves it unchanged.
		if(transform.position.z>TargetPlatform.transform.position.z+keepin){
			speed+=-(speedautochange);
		}
		if(transform.position.z<TargetPlatform.transform.position.z+keepin){
			speed+=(speedautochange);
		}
		if(speed<speedmin){
			speed=speedmin;
		}
		if(speed>speedmax){
			speed=speedmax;
		}
		if(transform.position.x>centre){
			// With x = 5, centre = 0 and speedt = 2, the force is -10 along x.
			GetComponent<Rigidbody> ().AddForce (new Vector3 (-1, 0, 0) * speedt * (transform.position.x - centre));
		}
		if(transform.position.x<centre){
			GetComponent<Rigidbody> ().AddForce (new Vector3 (1, 0, 0) * speedt * (-transform.position.x + centre));
		}
		if(transform.position.x>15){
			centre = -22;
		}
		if(transform.position.x< -15){
			centre = 22;
		}
	}
	/// <summary>
	/// While inside any trigger, the push goes away from centre, opposing the pull in FixedUpdate.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(transform.position.x>centre){
			GetComponent<Rigidbody> ().AddForce (new Vector3 (10, 0, 0) * speedt);
		}
		if(transform.position.x<centre){
			GetComponent<Rigidbody> ().AddForce (new Vector3 (-10, 0, 0) * speedt);
		}
	}
}
