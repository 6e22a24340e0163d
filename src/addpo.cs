/*
 * MoveForward shifts TargetObject along world z by MoveDistance and keeps x and y; a negative
 * distance moves it back.
 */
using UnityEngine;

public class addpo : MonoBehaviour {
	public float MoveDistance;
	public GameObject TargetObject;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void MoveForward(){
		TargetObject.transform.position=new Vector3 (TargetObject.transform.position.x, TargetObject.transform.position.y, TargetObject.transform.position.z +MoveDistance);
	}
}
