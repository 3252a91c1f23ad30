/*
 * Runs the final serving step. Start destroys open and turns off the collider; after three seconds
 * ShowHint shows the hint and turns the collider back on. A click hands this object's first child,
 * the cake, to myChar. Timed Invoke calls then play the ending: coins appear after 2 s, the
 * character walks left at 5 s, and the win popups appear at 6 s.
 */
using UnityEngine;

public class CDTouch : MonoBehaviour {
	public GameObject open;
	public GameObject myHint;
	public Transform mouthPos;
	public GameObject coinObject;
	public GameObject myChar;
	public GameObject winObject;
	public GameObject popupFinish;
	public AudioClip touchSound;
	TestConnect Connect;
	Transform cake;
	public GameObject menu1;
	public GameObject menu2;
	public bool isEnd;
	bool showEndOnce=true;
	// Use this for initialization
	void Start () {
		collider2D.enabled = false;
		myHint.SetActive (false);
		Invoke ("ShowHint", 3f);
		Destroy (open);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){

		myHint.SetActive (false);
		// Turning off the collider right away stops a second click from restarting the chain.
		collider2D.enabled=false;
		Debug.Log ("What");
		cake= transform.GetChild (0);
		cake.transform.parent=myChar.transform;
		AudioSource.PlayClipAtPoint(touchSound,Vector3.zero);
		onCo ();
			}
	void onCo(){
		Debug.Log ("on C");
		Invoke ("Win", 2f);
	}
	void Win(){
		coinObject.SetActive (true);
		Invoke ("Win2", 3f);
			}
	void Win2(){
		cake.localPosition=Vector3.zero;
		// The cake snaps to the character's origin, and the character walks 7 units left over 4
		// seconds.
		iTween.MoveTo (myChar.gameObject, myChar.transform.position + new Vector3 (-7, 0, 0), 4f);
		Invoke ("Win3",1f);
	}
	void Win3(){
		// showEndOnce lets the menu switch happen only once. If TestConnect reports Connected, the
		// banner is hidden and both menus are shown.
		if(isEnd && showEndOnce){
			showEndOnce=false;
			Connect=GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if(Connect.Connected){
				MyAdsManager.HideBanner();
				GameObject.Find("CamLanscape").GetComponent<FullScreen>().EnableBanner=false;
				menu1.SetActive(true);
				menu2.SetActive(true);
			}
		}
		winObject.SetActive (true);
		popupFinish.SetActive (true);
		// Removing this component ends all click handling for the serving step.
		Destroy (this);
	}
	void ShowHint(){
		myHint.SetActive (true);
		collider2D.enabled = true;
	}
	void next(){
		open.transform.parent=null;
		ShowHint ();
	}
}
