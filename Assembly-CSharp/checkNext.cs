/*
 * Checks every frame whether any entry in cake has all of its direct children active. On the first
 * success it shows winThings, spawns the optional effects and starts winThings on a looping slide.
 * It then removes this component, so the win sequence runs only once.
 */
using UnityEngine;

public class checkNext : MonoBehaviour {
	public Transform[] cake;
	public GameObject winThings;
	public GameObject winEffect;
	public GameObject winEffect2;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = winThings.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if (checkAll()) {
						winThings.SetActive (true);
			if(winEffect!=null)
				Instantiate(winEffect,transform.position,Quaternion.identity);
						// winThings jumps 0.2 units left of its starting position and then slides
						// back once per second, repeating the loop.
						winThings.transform.position = startPos-new Vector3 (0.2f, 0, 0);
						iTween.MoveTo (winThings, iTween.Hash ("position", startPos, "time", 1, 
			                                       "looptype", iTween.LoopType.loop));
						
			if(winEffect2!=null){
				for(int i=0;i<3;i++){
					// Three copies of winEffect2 appear at random spots with x between -2 and 2
					// and y between 1 and 2.
					Instantiate(winEffect2,new Vector3(Random.Range(-2f,2f),Random.Range(1f,2f),0f),
					            Quaternion.identity);}
			}
			Destroy(this);
				}
	}
	bool checkPer(Transform input){
		// Only direct children are checked, and a cake with no children counts as complete.
		foreach (Transform t in input) {
				if(!t.gameObject.activeSelf){
						return false;}
				
		}
		return true;
	}
	bool checkAll(){
		foreach(Transform tt in cake){
			if(checkPer(tt))
					return true;

		}
		return false;
	}
}
