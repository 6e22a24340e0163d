/*
 * Unless pref isminigame is 5, Start picks the skybox from pref jb: s1 for 20–59 and s3 for
 * 120–99998.
 */
using UnityEngine;

public class changesky : MonoBehaviour {
	public Material s1;
	public Material s2;
	public Material s3;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("isminigame")!=5){
			if(PlayerPrefs.GetInt("jb")>=20 && PlayerPrefs.GetInt("jb")<60){
				RenderSettings.skybox= s1;
			}
			// This upper bound reads key "l", not "jb", and s3 is checked later, so it overrides
			// s2 when both match.
			if(PlayerPrefs.GetInt("jb")>=60 && PlayerPrefs.GetInt("l")<120){
				RenderSettings.skybox= s2;
			}
			if(PlayerPrefs.GetInt("jb")>=120 && PlayerPrefs.GetInt("jb")<99999){
				RenderSettings.skybox= s3;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
