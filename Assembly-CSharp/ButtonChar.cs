/*
 * On click, copies the sprites on this button's head, body, eye and cake renderers, along with
 * myCakeIndex, into GamePlayMaanger's static fields for later scenes to read, and records
 * myCakeIndex in GamePlayMaanger.preCakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonChar : MonoBehaviour {
	public int myCakeIndex;
	public SpriteRenderer headS;
	public SpriteRenderer bodyS;
	public SpriteRenderer eyeS;
	public SpriteRenderer cakeS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){

		GamePlayMaanger.currentEye = eyeS.sprite;
		GamePlayMaanger.currentBody = bodyS.sprite;
		GamePlayMaanger.currentHead = headS.sprite;
		GamePlayMaanger.currentCakeSprite = cakeS.sprite;
		GamePlayMaanger.indexCake = myCakeIndex;
		if (GamePlayMaanger.preCakes == null) GamePlayMaanger.preCakes = new List<int> ();
		GamePlayMaanger.preCakes.Add (myCakeIndex);



	}
}
