/*
 * Handles a dress-up button. Each click moves an index through inputDress and can fly object2Move
 * along a named iTween path. ChangeSprite applies the chosen sprite to dressTarget, either when
 * the flight ends or at once if there is no mover. While the mover flies, the button's own
 * renderer and collider are off, so it cannot be clicked again until ChangeSprite turns them back
 * on.
 */
using UnityEngine;

public class ButtonDressUpAnimation : MonoBehaviour {
	private int DressIndex=-1;
	public GameObject object2Move ;
	public AudioClip clickSound ;
	public bool useMySprite4Object;
	public GameObject winEffect;
	public string pathName;
	public SpriteRenderer dressTarget;
	public Sprite[] inputDress;
	public Sprite[] inputDressMove;
	private Sprite myDresses;
	private GameObject effect;
	public AudioClip sound;
	private int index =-1 ;
	public SpriteRenderer[] thing2Show ;
	public SpriteRenderer[] thing2Hide ;
	public float timeFly=1f;
	
	private Vector3 startPos ;
	
	public iTween.EaseType easetype;
	
	public SpriteRenderer otherSR;
	public Sprite mySR4OTher;
	private SoundSay say ;
	void Awake(){
		if (object2Move != null) {
			// Saved once, so every click can put the mover back here after iTween.Stop cuts off a
			// flight that is still running.
			startPos=object2Move.transform.position;
		}
	}
	// Use this for initialization
	void Start () {
		say=FindObjectOfType(typeof(SoundSay)) as SoundSay ;
		DressIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		Debug.Log ("BKM");
		if (object2Move != null) {
			iTween.Stop(object2Move);
			object2Move.transform.position = startPos;
		}
		if (clickSound!=null){
			AudioSource.PlayClipAtPoint(clickSound,Vector3.zero);
		}
		// Range(0,3) returns 0, 1 or 2, so about one click in three asks SoundSay to speak.
		if (say!=null && Random.Range(0,3)==0){
			say.Say();
		}
		
		if (useMySprite4Object && object2Move!=null){
			object2Move.GetComponent<SpriteRenderer>().sprite =
				GetComponent<SpriteRenderer>().sprite;
		}
		// Start sets the index to 0, so the first click uses entry 1. With three dresses, clicks
		// give 1, 2, 0, 1 and so on. With one dress it stays at 0.
		DressIndex++;
		if (DressIndex>=inputDress.Length){
			DressIndex=0;
		}
		if (inputDressMove!=null && inputDressMove.Length>0 &&
			inputDressMove[DressIndex]!=null){
			object2Move.GetComponent<SpriteRenderer>().sprite =
				inputDressMove[DressIndex];
		}
		if (object2Move != null) {
			object2Move.SetActive (true);
		}
		
		if (object2Move!=null) {
			GetComponent<SpriteRenderer>().enabled=false;
			GetComponent<Collider2D>().enabled=false;
			// When the path ends, iTween calls ChangeSprite on this object, and that call turns
			// the renderer and collider back on.
			iTween.MoveTo (object2Move, iTween.Hash (
					"path", iTweenPath.GetPath (pathName), 
					"time",timeFly, 
					"oncomplete","ChangeSprite",
					"oncompletetarget",gameObject,
					"easetype",easetype));
			
		} else 
			ChangeSprite ();
			// Only the ChangeSprite call belongs to the else, so this scale-up runs on every click
			// and OnMouseUp undoes it.
			transform.localScale=1.1f*Vector3.one;

	}
	void OnMouseUp () {
		transform.localScale =Vector3.one;
	}
	public void ChangeSprite(){
		Debug.Log ("change Sprite");
		if (object2Move != null) {
			object2Move.SetActive(false);
		}
		showThings();
		hideThings ();
		if (sound != null) {
			AudioSource.PlayClipAtPoint(sound,transform.position);

		}
		if (effect!=null){
			effect.transform.parent = null;

			
		}
		if (winEffect!=null) {
			Instantiate (winEffect, dressTarget.transform.position, Quaternion.identity);

		}
		
		// The index was set in the click that started this change, so the sprite matches that
		// click's choice.
		myDresses = inputDress[DressIndex];
		dressTarget.sprite = myDresses;
		if (otherSR!=null) otherSR.sprite = mySR4OTher;
		GetComponent<SpriteRenderer>().enabled=true;
		GetComponent<Collider2D>().enabled=true;


		
		
		
	}
	
	private void showThings(){
		foreach (SpriteRenderer objectEn in thing2Show) {
			objectEn.enabled = true ;
		}
	}
	
	private void hideThings(){
		foreach (SpriteRenderer objectEn in thing2Hide) {
			objectEn.enabled = false ;
		}
	}
	
	private void OnDisable(){
		// Hides the mover when this button is disabled, so it does not stay visible in mid-flight.
		if (object2Move != null) {
			object2Move.SetActive(false);
		}
	}
	
 }
