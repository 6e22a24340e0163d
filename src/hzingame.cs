/*
 * Start applies a graphics level read from pref hz by destroying or configuring scene objects.
 * Levels 1–4 remove the camera's post-processing, and level 5 enables it. Any other value leaves
 * the scene unchanged.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class hzingame : MonoBehaviour {
	public GameObject ShadowRig;
	public GameObject FogEffect;
	public GameObject BloomEffect;
	public GameObject HighWaterObject;
	public GameObject LowWaterObject;
	public GameObject WaterTableObject;
	// Use this for initialization
	void Start () {
		int qualityLevel =PlayerPrefs.GetInt ("hz");
		// Level 1 keeps the fog but removes the shadow rig, bloom and high water.
		if(qualityLevel ==1){
			Destroy (ShadowRig);
			Destroy (BloomEffect);
			Destroy (Camera.main .gameObject.GetComponent<PostProcessingBehaviour> ());
			Destroy (HighWaterObject);
	
		}
		// Level 2 removes the fog and both the high water and the water table, and sets light dl1
		// to hard shadows.
		if(qualityLevel ==2){
			Destroy (FogEffect);
			Destroy (Camera.main .gameObject.GetComponent<PostProcessingBehaviour> ());
			GameObject.Find ("dl1").GetComponent<Light> ().shadows=LightShadows.Hard;
			Destroy (HighWaterObject);
			Destroy (WaterTableObject);
		}
		// Level 3 matches level 2 but keeps the fog.
		if(qualityLevel ==3){
			Destroy (Camera.main .gameObject.GetComponent<PostProcessingBehaviour> ());
			GameObject.Find ("dl1").GetComponent<Light> ().shadows=LightShadows.Hard;
			Destroy (HighWaterObject);
			Destroy (WaterTableObject);
		}
		// Level 4 keeps the high water and removes the low water and the water table.
		if(qualityLevel ==4){
			Destroy (Camera.main .gameObject.GetComponent<PostProcessingBehaviour> ());
			Destroy (LowWaterObject);
			Destroy (WaterTableObject);
		}
		if(qualityLevel ==5){
			// Level 5 expects the main camera to carry a PostProcessingBehaviour, which is enabled
			// here.
			Camera.main .gameObject.GetComponent<PostProcessingBehaviour> ().enabled=true;
			Destroy (LowWaterObject);
			Destroy (WaterTableObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
