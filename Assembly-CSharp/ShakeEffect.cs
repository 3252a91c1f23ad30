/*
 * Shakes this object's position by up to amount on each axis for time seconds, either at Start or
 * on click. With the default zero amount, nothing visibly moves.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {
	public Vector3 amount=Vector3.zero;
	public float time=1f;
	public float delay;
	public iTween.LoopType looptype;
	public bool useOnStart=true;
	public bool useOnClick;
	// Use this for initialization
	void Start () {
		if(useOnStart)
			doAction ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if (useOnClick) {
						doAction ();
				}
	}
	void doAction(){
		iTween.ShakePosition(gameObject,iTween.Hash("amount",amount,"time",time,"delay",delay,
		                                            "looptype",looptype));
	}
}
