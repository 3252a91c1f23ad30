/*
 * Waits until this object has no children left, then spawns the effect and, three seconds later,
 * either sets myAni's "stage" to 1 or moves myO to newPos. When myAni is empty, myO is the one
 * used.
 */
using UnityEngine;

public class CheckNPlay : MonoBehaviour
{
	public Animator myAni;
	public GameObject myO;
	public Transform newPos;

	public GameObject effect;
	bool isDone = false;

	// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
		if (isDone)
			return;
		if (transform.childCount <= 0) {
			if (myAni != null) {
				if (effect != null)
					Instantiate (effect, myAni.transform.position, Quaternion.identity);
			} else
			if (effect != null)
					Instantiate (effect, myO.transform.position, Quaternion.identity);
			// isDone is set at once so later frames don't schedule NextSt again during the
			// three-second wait.
			Invoke ("NextSt", 3);
			isDone = true;
		}
	
	}

	void NextSt ()
	{
		if (myAni != null) {
			myAni.SetInteger ("stage", 1);
			Destroy (this);
		} else {
			Debug.Log ("Move" + myO.name);
			if (!myO.activeSelf)
				myO.SetActive (true);
			// With no oncompletetarget, iTween sends ReUpdate to myO itself, so a Drag there takes
			// newPos as its new start.
			iTween.MoveTo (myO, iTween.Hash ("position", newPos.position, "time", 1, "oncomplete", "ReUpdate"));
		}
	}
	void OnE ()
	{
		Drag d = myO.GetComponent<Drag> ();
		if (d != null)
			d.setStartPoint (myO.transform.localPosition);
		
		Destroy (this);
	}
}
