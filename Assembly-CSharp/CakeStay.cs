/*
 * Keeps this object alive across scene loads and checks the loaded scene name every frame. When
 * the name changes, the object is destroyed unless the new scene is Loading, Play4 or Play5. In
 * Play5 it is reset to unit scale, parented to the object tagged dia, and placed on the first
 * active cake stand.
 */
using UnityEngine;

public class CakeStay : MonoBehaviour {
	public SpriteRenderer[] cakeStands;
	string currentScreen;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
		currentScreen = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Application.loadedLevelName != currentScreen) {
						OnScreenChange ();
				}
	}
	SpriteRenderer getStand(){
		foreach (SpriteRenderer s in cakeStands) {
						// Stands are checked in array order and the first active one wins. If none
						// is active, the result is null.
						if(s.gameObject.activeSelf)
								return s;
				}
		return null;
	}
	void OnScreenChange(){
		currentScreen = Application.loadedLevelName;
		if (currentScreen != "Loading" && currentScreen != "Play4" && currentScreen != "Play5") {
						Destroy (gameObject);
				} 
		else if (currentScreen == "Play5") {
						Debug.Log("WHAT");
						transform.localScale = new Vector3 (1f, 1f, 1f);
						GameObject dish = GameObject.FindGameObjectWithTag ("dia");
						transform.parent = dish.transform;
						SpriteRenderer standS=getStand();
						float y=standS.sprite.bounds.size.y;
						Debug.Log("================Y="+y);
						// Sets local y to three quarters of the stand sprite's height and nudges x
						// by 0.1; a stand 2 units high gives y 1.5.
						transform.localPosition =Vector3.zero+new Vector3(0.1f,y/4*3,0f);
				}
	}
}
