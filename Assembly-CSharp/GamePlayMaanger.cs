/*
 * Holds the chosen character parts and cake in static fields, so the choices survive scene loads.
 * ButtonChar writes these fields on click. When justLoad is set, Start copies the stored head,
 * body and eye onto this scene's renderers, picks the cake sprite from Cakes by indexCake, and
 * stores that sprite as currentCakeSprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayMaanger : MonoBehaviour {

	public static int indexChar;
	public static int indexCake;
	public Sprite[] Heads;
	public Sprite[] Bodys;
	public Sprite[] Eyes;
	public Sprite[] Cakes;
	public SpriteRenderer head;
	public SpriteRenderer body;
	public SpriteRenderer eye;
	public SpriteRenderer cake;
	public static Sprite currentCakeSprite;
	public static Sprite currentHead;
	public static Sprite currentBody;
	public static Sprite currentEye;
	public static List<int> preChars;
	public static List<int> preCakes;
	public bool justLoad=false;
	// Use this for initialization
	void Start () {
		if (justLoad) {
			head.sprite=currentHead;
			body.sprite=currentBody;
			eye.sprite=currentEye;
			// indexCake must be a valid index into Cakes. Static ints default to 0, so if nothing
			// was picked, the first cake is shown.
			cake.sprite=Cakes[indexCake];
			currentCakeSprite=Cakes[indexCake];
				}


		Debug.Log ("========START GAME PLAY MANAGER========");
		Debug.Log ("set char with index Char="+indexChar+",index Cake "+indexCake);
		Debug.Log ("======== DONE GAME PLAY MANAGER========");
	}
	public static void Reset(){
		indexChar = 0;
		indexCake = 0;
		currentCakeSprite = null;
		currentHead = null;
		currentBody = null;
		currentEye = null;
		preChars = null;
		preCakes = null;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
