/*
 * Greys out a level button and turns off its 2D collider when myLevel is above the unlocked level
 * saved under "Level", which blocks clicks.
 */
using UnityEngine;

public class LoadLevelChoose : MonoBehaviour {
	public int myLevel;
	int currentLevel;
	// Use this for initialization
	void Start () {
		// With nothing saved, GetInt returns 0, so every button with myLevel above 0 starts
		// locked.
		currentLevel=PlayerPrefs.GetInt("Level");
		if(myLevel>currentLevel){
			UpdateColor();
			if (collider2D != null) {
				collider2D.enabled=false;
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void UpdateColor(){
		GetComponent<SpriteRenderer>().color=Color.gray;
		// Every direct child needs a SpriteRenderer, because the result of GetComponent is used
		// without a null check.
		foreach(Transform t in transform){
			t.GetComponent<SpriteRenderer>().color=Color.gray;
		}
	}
}
