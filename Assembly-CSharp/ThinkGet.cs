/*
 * Shows the chosen cake in a thought bubble. If a cake sprite was picked, it goes into think2Show.
 * The bubble, which is think2Show's parent, then fades back and forth between its alpha and 0.5
 * after two seconds and is destroyed after ten.
 */
using UnityEngine;

public class ThinkGet : MonoBehaviour {
	public SpriteRenderer think2Show;
	// Use this for initialization
	void Start () {
	
		if (GamePlayMaanger.currentCakeSprite != null) {
						think2Show.sprite = GamePlayMaanger.currentCakeSprite;
				}
		iTween.FadeTo(think2Show.transform.parent.gameObject, iTween.Hash("alpha",0.5f,"time",1,"delay",2,
		                                       "looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear,"oncomplete","OnC",
		                                       "oncompletetarget",gameObject));
		Destroy (think2Show.transform.parent.gameObject, 10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
