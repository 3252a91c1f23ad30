/*
 * Handles a scene-change button. At Start when autoPlay is set, or on click, it plays the sound
 * and runs LoadLever. The coroutine waits DelayTime, pulses the button's scale, and waits one more
 * second. It then destroys every object tagged par and each entry in thing2Destroy, can raise the
 * saved level, and loads nameLever, either through GameManager.LoadLevel or directly.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public bool autoPlay=true;
	public string nameLever;
	public AudioClip soundOnClick;
	public bool useLoad;
	public float DelayTime;
	public GameObject[] thing2Destroy;
	public bool UpdateLevel;
	public int LevelToUnlock;
	public bool isResetGame;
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
		if (isResetGame) {
			GamePlayMaanger.Reset();
				}
	
		if(nameLever!=null){
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			}
			if(GetComponent<SpriteRenderer>()!=null){
				SpriteRenderer s=GetComponent<SpriteRenderer>();
				// The button and its direct children move up 10 sorting orders, so they draw above
				// sprites that shared their order while the pulse plays.
				s.sortingOrder=s.sortingOrder+10;
			}
			foreach(Transform t in transform){
				SpriteRenderer s=t.GetComponent<SpriteRenderer>();
				if(s!=null){
					s.sortingOrder+=10;
				}
			}
			StartCoroutine(LoadLever());
		}else{
			Debug.Log("NO NAME LEVER");
		}
	}
	/// <summary>
	/// Public entry point for UI events; it follows exactly the same path as a mouse click.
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
		// The 1.2x ping-pong pulse keeps looping until the scene unloads, and the one-second wait
		// below lets it show first.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one*1.2f,"time",1,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1f);
		// Objects tagged par are cleared before the load.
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
	/// <summary>
	/// Same rule as in UpdateLevel: saved progress only rises. A saved 3 with LevelToUnlock 2 stays
	/// 3.
	/// </summary>
	void doUpdateLevel(){
		int currentLevel=PlayerPrefs.GetInt("Level");
		if(currentLevel<LevelToUnlock){
			PlayerPrefs.SetInt("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
