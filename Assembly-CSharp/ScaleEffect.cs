/*
 * Scales this object to targetScale with iTween, either at Start or on click, using the chosen
 * timing, loop type and easing.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour {
	public bool playOnStart=true;
	public bool playOnClick;
	Vector3 startScale;
	public Vector3 targetScale;
	public float time;
	public float delay;
	public iTween.LoopType loopType;
	public  iTween.EaseType easetype;
	// Use this for initialization
	void Awake () {
		// Awake runs before Start, so this records the scale set in the scene before any tween can
		// change it.
		startScale = transform.localScale;
	}
	void Start () {
		if(playOnStart)
			doAction ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if(playOnClick)
			doAction ();
	}
	void doAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("scale",targetScale,"time",time,"delay",delay,
		                                      "looptype",loopType,"easetype",easetype,
		                                      "oncomplete","onC","oncompletetarget",gameObject));
	}
}
