/*
 * Scene-change button with the same flow as nextScene but without the reset option. Start with
 * autoPlay, or a click, plays the sound and runs LoadLever. LoadLever waits DelayTime, pulses the
 * scale for a second, destroys par-tagged objects and thing2Destroy, can raise the saved level,
 * and loads nameLever.
 */
using UnityEngine;
using System.Collections;

public class nextSceneOn5 : MonoBehaviour {
	public bool autoPlay=true;
	public string nameLever;
	public AudioClip soundOnClick;
	public bool useLoad;
	public float DelayTime;
	public GameObject[] thing2Destroy;
	public bool UpdateLevel;
	public int LevelToUnlock;
	// Use this for initialization
	void Start () {
		
		if(nameLever!=null && autoPlay){
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			StartCoroutine(LoadLever());
		}else{
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		
		if(nameLever!=null){
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			// This button needs its own SpriteRenderer, because there is no null check here.
			SpriteRenderer s=GetComponent<SpriteRenderer>();
			s.sortingOrder=s.sortingOrder+10;
			foreach(Transform t in transform){
				SpriteRenderer tt=t.GetComponent<SpriteRenderer>();
				if(tt!=null){
					tt.sortingOrder+=10;
				}
			}
			StartCoroutine(LoadLever());
		}else{
			Debug.Log("NO NAME LEVER");
		}
	}
	/// <summary>
	/// Lets UI events trigger the same path as a mouse click.
	/// </summary>
	public void OnClick(){
		Debug.Log("On Click");
		OnMouseDown();
	}
	public void TestClick(){
		Debug.Log("You're test");
	}
	IEnumerator LoadLever(){
		
		yield return new WaitForSeconds(DelayTime);
		// The 1.2x ping-pong pulse keeps looping until the next scene replaces this one.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one*1.2f,"time",1,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1f);
		GameObject[] temp=GameObject.FindGameObjectsWithTag("par");
		foreach(GameObject g in temp){
			Destroy(g);
		}
		
		foreach (GameObject g in thing2Destroy) {
			Destroy(g);
		}
		if(UpdateLevel){
			doUpdateLevel();
		}
		if(useLoad){
			GameManager.LoadLevel(nameLever);
		}else{
			Application.LoadLevel(nameLever);
		}
	}
	void doUpdateLevel(){
		int currentLevel=PlayerPrefs.GetInt("Level");
		// Progress only rises: a saved 2 with LevelToUnlock 1 stays at 2.
		if(currentLevel<LevelToUnlock){
			PlayerPrefs.SetInt("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
