/*
 * Counts OnShow calls, and on the numOfDust-th one activates myO and tweens it to newPos over one
 * second. When the tween ends, onE gives myO's new local position to its Drag component as the
 * drag start point.
 */
using UnityEngine;

public class checkClearnDoneNNext : MonoBehaviour {
	int showCount;
	bool isshow;
	public Transform newPos;
	ClearDust[] myClearns;
	public GameObject myO;
	public int numOfDust=1;
	// Use this for initialization
	void Start () {
		isshow=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isshow) {
						return;
				}
	}
	public void OnShow(){
		if (isshow) {
						return;
				}
		showCount++;
		// showCount starts at zero, so with numOfDust 2 the first call returns early and the second
		// call shows myO.
		if(showCount<numOfDust){
			return;}
		isshow=true;
		myO.SetActive (true);
		iTween.MoveTo (myO, iTween.Hash ("position", newPos,"time",1,
		                                    "oncomplete","onE","oncompletetarget",gameObject));

	}
	void onE(){
		Drag d =myO.GetComponent<Drag>();
		if (d != null) {
						d.setStartPoint (myO.transform.localPosition);
				}

	}
	bool isClearnDone(){
		foreach (ClearDust cd in myClearns) {
						if(cd!=null)
				return false;
				}
		return true;
	}
	void OnDisable(){
		
	}
}
