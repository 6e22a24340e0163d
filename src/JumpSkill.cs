using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update refreshes the labels, drops the skill cost to 1 whenever the coiningame coin count is a
/// multiple of LuckyNumber, and while IsJumping parks Indicator on the body and keeps pushing it
/// forward and up. j1begin spends coins, raises the cost, lifts and launches the body and schedules
/// EndJump, which clears the flag and pushes it down.
/// </summary>
public class JumpSkill : MonoBehaviour {
	public float ForwardSpeed;
	public float j1spjump;
	public float j1height;
	public bool IsJumping;
	public float j1time;
	public Text SkillCostText;
	public Text LuckyNumberText;
	public int SkillCost;
	public float SkillBonus;
	public int LuckyNumber;
	public GameObject Indicator;
	// Use this for initialization
	void Start () {
		LuckyNumber=PlayerPrefs.GetInt ("tdlucky");
		Indicator=GameObject.Find ("tx1");
		SkillBonus=PlayerPrefs.GetFloat ("jc");
	}
	
	// Update is called once per frame
	void Update () {
		SkillCostText.text="技能需要金币："+SkillCost;
		LuckyNumberText.text="今日幸运数字"+LuckyNumber;
		if(GetComponent<coiningame>().coinn%LuckyNumber==0){
			SkillCost=1;
		}
		if(IsJumping){
			Indicator.transform.position=transform.position;
		}else{
			Indicator.transform.position=new Vector3 (0,-99,0);
		}
		if(IsJumping){
			// Scaled by deltaTime, so the sustained push per second stays the same at any frame
			// rate.
			GetComponent<Rigidbody>().AddForce (new Vector3(0,0,1)*100 *ForwardSpeed*(SkillBonus+1)*Time.deltaTime);
			GetComponent<Rigidbody>().AddForce (new Vector3(0,1,0)*j1spjump*(SkillBonus+1)*Time.deltaTime);
		}
	}
	public void j1begin(){
		// Requires coins strictly above the cost, so the balance stays at least 1 after paying.
		if(!IsJumping &&GetComponent<coiningame>().coinn -SkillCost >0){
			float bonus=PlayerPrefs.GetFloat ("jc");
			GetComponent<coiningame>().coinn=GetComponent<coiningame>().coinn-SkillCost;
			// The cost grows as 1, 2, 5, 26 over successive jumps.
			SkillCost=SkillCost*SkillCost+1;
			gameObject.transform.position =new Vector3(gameObject.transform.position.x,gameObject.transform.position.y+j1height,gameObject.transform.position.z);
			
			GetComponent<Rigidbody>().drag=0;
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<Rigidbody>().isKinematic=false;
			GetComponent<Rigidbody>().AddForce (new Vector3(0,0,10) *ForwardSpeed*(bonus+1)*(bonus+1));
			GetComponent<Rigidbody>().AddForce (new Vector3(0,10,0)*j1spjump*(bonus*0.3f+1));
			
			// The duration scales with the bonus, so a bonus of 10 doubles j1time.
			Invoke ("EndJump",j1time*(bonus/10+1));
			IsJumping=true;
			GetComponent<AudioSource>().Play ();
		}
	}
	public void EndJump(){
		IsJumping=false;
		GetComponent<Rigidbody>().drag=0.1f;
		GetComponent<Rigidbody>().AddForce (new Vector3(0,-10,0)*j1spjump);
	}
}
