/*
 * Fades this object's sprite to alpha with iTween, either at Start or on click. When the fade
 * completes, iTween calls OnC, which can spawn winObject at this object's position and then
 * destroy this object.
 */
using UnityEngine;

public class FadeEffect : MonoBehaviour {
	public bool playOnStart=true;
	public bool playOnClick;
	public float alpha;
	public float time;
	public float delay;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	public bool DelOnDone;
	public GameObject winObject;

	// Use this for initialization
	void Start () {
		if(playOnStart)
			doAction ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnMouseDown(){
		if (playOnClick) {
						doAction ();
				}
	}
	void doAction(){
		iTween.FadeTo (gameObject, iTween.Hash("alpha",alpha,"time",time,"delay",delay,
		                                       "looptype",loopType,"easetype",easeType,"oncomplete","OnC",
		                                       "oncompletetarget",gameObject));
	}
	/// <summary>
	/// iTween finds this method by its name, given as oncomplete. winObject is spawned before the
	/// optional Destroy, so it appears where the faded object was.
	/// </summary>
	void OnC(){
		if (winObject!=null) {
			Debug.Log("Win Object");
			Instantiate(winObject,transform.position,Quaternion.identity);
		}

		if (DelOnDone) {
				Destroy(gameObject);
				}
	}
}
