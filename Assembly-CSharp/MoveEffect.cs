/*
 * Moves this object with iTween from a start position to an end position, both worked out in
 * Awake. Start or a click launches the tween. On arrival, onC passes the new local position to any
 * Drag component, so dragging starts from where the object stopped.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {
	public enum STARTPOSTIONMODE {USEOFFSETPOS,USEDIRECTPOS};
	public bool playOnStart=true;
	public bool playOnClick;
	public STARTPOSTIONMODE StartMode;
	public STARTPOSTIONMODE EndMode;
	public Transform startPoint;
	public Vector3 startOffsetPos;
	public Transform endPoint;
	public Vector3 endOffsetPos;
	public iTween.LoopType looptype;
	public  iTween.EaseType easetype;
	public float time;
	public float delay;
	public bool isLocal;
	Vector3 endP;

	void Awake () {


		// Both offsets are measured from the scene position that the object had before Awake moved
		// it. For example, a scene x of 1 with a start offset of 3 and an end offset of -2 starts
		// at 4 and ends at -1.
		Vector3 startPos=transform.position;
		if (StartMode == STARTPOSTIONMODE.USEDIRECTPOS) {
						// Direct mode needs startPoint to be assigned, and endPoint likewise
						// below.
						transform.position = startPoint.position;
				} 
		if (StartMode == STARTPOSTIONMODE.USEOFFSETPOS) {
			transform.position=startPos+startOffsetPos;
				}

		if (EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
						endP = endPoint.position;
		if (EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
			endP = startPos+endOffsetPos;
		
	}
	// Use this for initialization
	void Start () {
		if(playOnStart)
			doAction ();
		
	}
	void onC(){
		Drag d =GetComponent<Drag>();
		if (d != null) {
			d.setStartPoint (transform.localPosition);
		}
	}
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if (playOnClick) {
						doAction ();
				}
	
	}
	/// <summary>
	/// No oncompletetarget is given, so iTween calls onC on this same object.
	/// </summary>
	void doAction(){
		iTween.MoveTo (gameObject, iTween.Hash("position",endP,"easetype",easetype,"time",time,
		                                       "delay",delay,"oncomplete","onC",
		                                       "looptype",looptype,
		                                       "islocal",isLocal));
	}
}
