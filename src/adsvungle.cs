/*
 * Initializes Vungle with one placement, registers logging handlers and requests a rewarded ad,
 * which is loaded again when the SDK reports it is initialized. canplay counts pending automatic
 * shows, and inkt10 raises it after a random delay when UseRandomDelay is 1. Once an ad is
 * available and pref jb exceeds 20, Update fades in adraw, credits coins and after 2.5 s calls
 * playadsde, which hides the overlay and plays the ad. playwithtp does the same on demand with
 * none of these checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class adsvungle : MonoBehaviour {
	public int canplay;
	public RawImage adraw;
	public int UseRandomDelay;
	public GameObject loadok;
	void Start () {
		Debug.Log ("vungle init");
		var placements = new Dictionary<string, bool>() {
			{"YOUR_PLACEMENT_ID", false}
		};

		// Vungle.init takes an array of ids, so the dictionary keys are copied into one.
		var placementIds = new String[placements.Keys.Count];
		placements.Keys.CopyTo(placementIds, 0);
		Vungle.init ("YOUR_VUNGLE_APP_ID", placementIds);
		initializeEventHandlers ();
		LoadRewardAd ("YOUR_PLACEMENT_ID");
		if(UseRandomDelay==1){
			// Range(0, 3) on ints yields 0, 1 or 2, so there is a one-in-three chance of the 7.6 s
			// delay and otherwise 45 s.
			if(UnityEngine.Random.Range(0, 3)==1){
				Invoke("inkt10",7.6F);
			}else{
				Invoke("inkt10",45F);
			}
		}
		adraw=GameObject.Find ("adraw").GetComponent<RawImage> ();
		// A near-instant fade to transparent hides the overlay until an ad is about to play.
		adraw.CrossFadeAlpha (0, 0.001F, false);
	}

	void Update(){
		if(Vungle.isAdvertAvailable ("YOUR_PLACEMENT_ID")){
			// loadok stays visible only while the placement has an ad ready.
			loadok.SetActive (true);
		}else{
			loadok.SetActive (false);
		}
		if(canplay>0&&PlayerPrefs.GetInt("jb")>20&&Vungle.isAdvertAvailable ("YOUR_PLACEMENT_ID")){
			adraw.CrossFadeAlpha (1, 1, false);
			// With coinscale 2, this adds 276 coins.
			PlayerPrefs.SetInt ("coin",PlayerPrefs.GetInt ("coin")+100*PlayerPrefs.GetInt ("coinscale")+76);
			Invoke ("playadsde",2.5F);
			// Decrementing in the same frame limits each increment of canplay to one show.
			canplay-=1;
		}
	}
	public void playwithtp(){
		adraw.CrossFadeAlpha (1, 1, false);
		PlayerPrefs.SetInt ("coin",PlayerPrefs.GetInt ("coin")+100*PlayerPrefs.GetInt ("coinscale")+76);
		Invoke ("playadsde",2.5F);
		// canplay can drop below zero here, and then Update shows nothing until inkt10 raises it
		// above 0.
		canplay-=1;
	}
	void initializeEventHandlers() {
		Vungle.adPlayableEvent += (placementID, adPlayable) => {
			if (placementID == "YOUR_PLACEMENT_ID") { 
			}
		};

		Vungle.onAdStartedEvent += (placementID) => {
			Debug.Log("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
		};

		Vungle.onAdFinishedEvent += (placementID, args) => {
			Debug.Log("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
			if (args.IsCompletedView) { 
				
			}
		};

		Vungle.adPlayableEvent += (placementID, adPlayable) => {
			Debug.Log("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
		};

		Vungle.onLogEvent += (log) => {
			Debug.Log("Log: " + log);
		};

		Vungle.onInitializeEvent += () => {
			Debug.Log("SDK initialized");
			LoadRewardAd ("YOUR_PLACEMENT_ID");
		};
	}
	public void LoadRewardAd(string adUnitId){
		Vungle.loadAd (adUnitId);
	}
	public void ShowRewardAd(string adUnitId){
		if(Vungle.isAdvertAvailable (adUnitId)){
			Vungle.playAd(adUnitId);
		}
	}
	public void OpenTapTapPage(){
		Application.OpenURL ("https://www.taptap.com/app/YOUR_APP_ID");
	}
	public void inkt10(){
		canplay+=1;
	}
	public void playadsde(){
		adraw.CrossFadeAlpha (0, 0.01F, false);
		// Playback still requires an available ad, which ShowRewardAd checks.
		ShowRewardAd ("YOUR_PLACEMENT_ID");
	}
	public void OpenQqGroupChat(){
		Application.OpenURL ("http://qm.qq.com/cgi-bin/qm/qr?k=YOUR_GROUP_KEY#");
	}
}
