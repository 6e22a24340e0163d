/*
 * Drives the level's screen overlays and music. FixedUpdate runs a five-second countdown that then
 * starts the music and raises the player's speed once. It animates the pause panel in the
 * direction set by PauseState and swaps between the camera's two audio sources depending on which
 * side of DangerZone the main audio is on. It also shows a low-health overlay. opencloseseeting
 * toggles pause with delayed Invoke calls that are cancelled when the toggle reverses, and
 * FadeAndLoadLevelUp saves coins before loading the "levelup" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class setting : MonoBehaviour
{
    public Text PauseLabel,PauseTextA,PauseTextB;
    public RawImage PausePanel,PauseOverlay,FadeBackground;
    /// <summary>
    /// 1 means paused and -1 means running; FixedUpdate animates only for these two values, while
    /// the toggle treats any value other than -1 as paused.
    /// </summary>
    public int PauseState;
    public GameObject Player;
    public float plsdsave;
    public Text CountdownText;
    public bool isks;
    public AudioSource MainAudio,AltAudio;
    public Transform DangerZone;
    public AudioClip FirstClip,SecondClip;
    public RawImage LowHealthOverlay,DangerOverlay;
    public int playwhat;
    // Start is called before the first frame update
    void Start()
    {
        PausePanel.CrossFadeAlpha(0f,0.01f,true);
        PauseOverlay.CrossFadeAlpha(0f,0.01f,true);
        Invoke("closebg",1f);
        Player=GameObject.Find("pl");
        // The main camera needs at least two AudioSource components; index 0 is the main track and
        // index 1 the alternative.
        MainAudio=Camera.main.gameObject.GetComponents<AudioSource>()[0];
        AltAudio=Camera.main.gameObject.GetComponents<AudioSource>()[1];
        if(PauseState==1) Time.timeScale=1f;
        DangerOverlay.CrossFadeAlpha(0f,0.1f,true);
        LowHealthOverlay.CrossFadeAlpha(0f,0.1f,true);
    }
    public void closebg(){
        FadeBackground.CrossFadeAlpha(0f,1f,true);
    }
    public void SlowTime(){
        Time.timeScale=0.01f;
    }
    public void SaveProgressAndLoadLevel(){
        PlayerPrefs.SetInt("coin",GetComponent<coiningame>().finalcoin);
        int trophies=PlayerPrefs.GetInt("jb");
        // Example: with jb 25 and iscs 0, jb is stored as 22; a jb of 20 or less stays unchanged.
        if(trophies>20&&PlayerPrefs.GetInt("iscs")==0){
            PlayerPrefs.SetInt("jb",trophies-3);
        }
        SceneManager.LoadScene("levelup");
    }
    public void close(){
        PausePanel.gameObject.SetActive(false);
    }
    public void close2(){
        CountdownText.gameObject.SetActive(false);
    }
    public void FadeAndLoadLevelUp(){
        FadeBackground.CrossFadeAlpha(1f,0.3f,true);
        // The save and scene load run 0.02 s later, while the 0.3 s fade is still under way.
        Invoke("SaveProgressAndLoadLevel",0.02f);
    }
    public void opencloseseeting(){
        if(PauseState==-1){
            // Stops a close still pending from an earlier resume, which would otherwise hide the
            // panel that was just reopened.
            CancelInvoke("close");
            PausePanel.gameObject.SetActive(true);
            PauseState=1;
            PauseLabel.text="返回";
            // The speed is captured only here; the countdown later adds its bonuses to whatever
            // plsdsave holds at that moment.
            plsdsave=Player.GetComponent<pdall>().speed;
            Invoke("SlowTime",0.5f);
        }else{
            CancelInvoke("SlowTime");
            PauseState=-1;
            PauseLabel.text="暂停";
            Invoke("close",0.6f);
            // Time resumes at once, but the panel is deactivated only after the 0.3 s fade-out has
            // finished.
            Time.timeScale=1f;
        }
    }
    void FixedUpdate()
    {
        if(isks==false){
            if(5f-Time.timeSinceLevelLoad>0f){
                // The cast truncates, so 2.3 s remaining shows "2".
                CountdownText.text=((int)(5f-Time.timeSinceLevelLoad)).ToString();
            }else{
                CountdownText.text="按跳跃键启动";
                MainAudio.Play();
                isks=true;
                // Example: plsdsave 10, l 3 and m01speed 1 give 10+6+5 = 21. isks keeps this
                // branch from running again.
                Player.GetComponent<pdall>().speed=plsdsave+PlayerPrefs.GetInt("l")*2+PlayerPrefs.GetInt("m01speed")*5;
                Invoke("close2",2.5f);
            }
        }
         
        if(PauseState==1){
            // Grows 5 per step; starting from 1 this stops at 51, and the shrink branch brings it
            // back to 1.
            if(PauseTextA.fontSize<50) PauseTextA.fontSize+=5;
            if(PauseTextB.fontSize<50) PauseTextB.fontSize+=5;
             PausePanel.CrossFadeAlpha(1f,0.4f,true);
             PauseOverlay.CrossFadeAlpha(1f,0.4f,true);
        }
        if(PauseState==-1){
            if(PauseTextA.fontSize>1) PauseTextA.fontSize-=5;
            if(PauseTextB.fontSize>1) PauseTextB.fontSize-=5;
             PausePanel.CrossFadeAlpha(0f,0.3f,true);
             PauseOverlay.CrossFadeAlpha(0f,0.3f,true);
        }
        if(5f-Time.timeSinceLevelLoad<0f){
            if(MainAudio.transform.position.z<DangerZone.position.z){
                // playwhat makes the audio swap only when the side changes, though the overlay
                // fade is requested every step.
                if(playwhat!=2){
                    MainAudio.Pause();
                    AltAudio.Play();
                    playwhat=2;
                }
                DangerOverlay.CrossFadeAlpha(1f,0.5f,true);
            }else{
                if(playwhat!=1){
                    MainAudio.Play();
                    AltAudio.Pause();
                    playwhat=1;
                }
                DangerOverlay.CrossFadeAlpha(0f,0.5f,true);
            }
        }
        if(Player.GetComponent<Health>().xl<40f){
            // Fades in over 10.5 s but clears in 0.5 s.
            LowHealthOverlay.CrossFadeAlpha(1f,10.5f,true);
        }else{
            LowHealthOverlay.CrossFadeAlpha(0f,0.5f,true);
        }
    }
}
