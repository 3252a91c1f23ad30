/*
 * Plays au at start, then after the clip's length plus 0.5 s activates nextThing and destroys
 * itself.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class PopUpSound : MonoBehaviour {
	public AudioClip au;
	public GameObject nextThing;
	// Use this for initialization
	void Start () {
		audio.Stop ();
		audio.clip = au;
		audio.Play ();
		Invoke ("HideThing", au.length + 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void HideThing(){
		if(nextThing != null)
		{
			nextThing.SetActive (true);
		}
		Destroy (gameObject);
	}
	void OnDestroy(){
		// Also activates nextThing if this object is destroyed before the timer fires.
		if (nextThing != null) {
			nextThing.SetActive(true);
		}
	}
}
