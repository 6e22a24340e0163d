/*
 * Shows today's date, fades the overlay out and derives the day's expected code from the date in
 * Start. VerifyCode parses the typed text and compares it against that code and several fixed
 * codes. A match tints the result text, fades the overlay back to opaque and loads scene pdkt2
 * through gotoktt2 after 1.5 s. Some fixed codes also clear or write PlayerPrefs before that load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class CodeVerifier : MonoBehaviour {
	public Text ResultText;
	public Text CodeInput;
	public Text DateText;
	public int jsmtoday;
	public RawImage FadeOverlay;
	// Use this for initialization
	void Start () {
		FadeOverlay.CrossFadeAlpha (0,0.5F,true);
		DateText.text=DateTime.Now.Year+"年"+DateTime.Now.Month+"月"+DateTime.Now.Day+"日";
		// Equals (day-of-year + year - 1) * 76, so it is always a positive multiple of 76 and
		// changes every day.
		jsmtoday=(DateTime.Now.DayOfYear+DateTime.Now.Year)*76-76;
	}
	public void gotoktt2(){
		SceneManager.LoadScene ("pdkt2");
	}
	public void VerifyCode(){
		string  getin=CodeInput.text;
		int getinint;
		// TryParse leaves getinint at 0 for empty or non-numeric text, and 0 matches none of the
		// codes, so such input reaches the error branch.
		int.TryParse (getin, out getinint);
		if(getinint ==jsmtoday){
			ResultText.color =new Color(0,1,0);
			ResultText.text="验证成功";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			// The 1.5 s delay outlasts the 1.3 s fade, so the scene switches only after the
			// overlay is opaque.
			Invoke ("gotoktt2",1.5F);
		}else if(getinint ==20030916){
			ResultText.color =new Color(0,0,1);
			ResultText.text="[galnoRex] Join in developer mode";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			Invoke ("gotoktt2",1.5F);
		}else if(getinint ==1234567890){
			ResultText.color =new Color(0,0,1);
			ResultText.text="over";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			Invoke ("gotoktt2",1.5F);
			// Clearing every saved pref runs at once, before the delayed scene load, so the next
			// scene starts with no saved data.
			PlayerPrefs.DeleteAll ();
		}else if(getinint ==7611){
			ResultText.color =new Color(0,0,1);
			ResultText.text="[galnoRex] Join in developer mode,go39";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			// Writes level "l" and the coin balance immediately, before the delayed load reads
			// them in the next scene.
			PlayerPrefs.SetInt ("l",11);
			PlayerPrefs.SetInt ("coin",99999999);
			Invoke ("gotoktt2",1.5F);
		}else if(getinint ==7622){
			ResultText.color =new Color(0,0,1);
			ResultText.text="[galnoRex] Join in developer mode,go39";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			PlayerPrefs.SetInt ("l",22);
			PlayerPrefs.SetInt ("coin",99999999);
			Invoke("gotoktt2",1.5F);
		}else if(getinint ==7633){
			ResultText.color =new Color(0,0,1);
			ResultText.text="[galnoRex] Join in developer mode,go39";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			PlayerPrefs.SetInt ("l",33);
			PlayerPrefs.SetInt ("coin",100000001);
			Invoke ("gotoktt2",1.5F);
		}else if(getinint==7641){
			ResultText.color =new Color(0,0,1);
			ResultText.text="[galnoRex] Join in developer mode,go41";
			FadeOverlay.CrossFadeAlpha (1,1.3F,true);
			PlayerPrefs.SetInt ("l",41);
			PlayerPrefs.SetInt ("coin",100000001);
			Invoke ("gotoktt2",1.5F);
		}else{
			ResultText.color =new Color(1,0,0);
			ResultText.text="功能码错误或过期，";
		}
	}
}
