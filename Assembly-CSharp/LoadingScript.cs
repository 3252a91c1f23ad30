using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a loading screen for seven seconds, then opens GameManager.nextLevelname, or scene 0 if no
/// name is stored. The banner is hidden while this screen is up and shown again on OnDestroy.
/// </summary>
public class LoadingScript : MonoBehaviour {
	private int TimeToLoad = 7;

	private Sprite tempSprite;
	private SpriteRenderer sr;
	static int totalShow=0;
	static bool isDEMO=false;
	static int numAdsShow = 0;
	// Use this for initialization
	void Start () {
		GameManager.HideBanner ();
		sr = GetComponent<SpriteRenderer> ();
		tempSprite = sr.sprite;
		StartCoroutine (CallTimeCount ());
		if (isDEMO) {
			Application.LoadLevel(GameManager.nextLevelname);
		}

	}
	
	// Update is called once per frame
	void Update () {
			
	}
	public IEnumerator CallTimeCount() {
		int i = 1;
		while (i<=TimeToLoad) {
			Debug.Log(i+" s");
			yield return new WaitForSeconds(1);
			// Each second i, SpriteCutter.Cut receives the fraction i/7, from 1/7 up to 7/7.
			sr.sprite = SpriteCutter.Cut(tempSprite,1,i*(1f/TimeToLoad),new Vector2(0,0));
			// The interstitial is requested once, after the fifth second.
			if (i==5)
				GameManager.ShowInterStitial();
			i++;
		}
		Debug.Log("LOAD DONE");

		if(GameManager.nextLevelname!=null){
			Application.LoadLevel(
				GameManager.nextLevelname);
		}else Application.LoadLevel(0);
	}
	public void showInterStitial(){
		GameManager.ShowInterStitial ();
		Invoke ("NextScene", 0.02f);
	}
	public void NextScene(){
		Application.LoadLevel (GameManager.nextLevelname);
	}
	void OnDestroy(){
		GameManager.ShowBanner ();
	}
}
