using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drags a separate object, thing, by the mouse and afterwards moves it toward this component's own
/// position. Update polls the mouse button while onSelect is set and calls the lowercase handlers
/// itself, because Unity does not send those names. Movement stops within 2 units of this object.
/// If destroyWhenEndMove is set, thing then jumps back to where it started.
/// </summary>
public class DragOnMenu2:MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 thingStartPosition;
	public float speedMoveBack = 30f;
	public GameObject thing;
	private bool onMove ;
	private bool onDestroy;
	private bool onSelect;
	public bool destroyWhenEndMove;
	void Start ( )
	{
		thingStartPosition = thing.transform.position;
	}
	public bool isSelect(){
		return onSelect;
	}
	public bool checkThingInAction(){
		if (Vector3.Distance (thing.transform.position,thingStartPosition) > 2f) {
			return true;
		}
		return false;
	}
	private bool checkDestroy(){
		// Measured from this object, not from thing's start position, so the move ends near this
		// object.
		if (Vector3.Distance (thing.transform.position, transform.position) < 2f) {
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
		if (onSelect) {
			if (Input.GetMouseButton(0)){
				onMouseDrag();
			}
			else{
				onMouseUp();
			}
		}
		if (onMove) {
			if (!onDestroy){
				thing.transform.position = Vector3.MoveTowards (thing.transform.position, transform.position,speedMoveBack * Time.deltaTime);
			}
			if (checkDestroy()){
				Debug.Log("potision = nhau");
				onMove = false;
				if (destroyWhenEndMove){
					thing.transform.position = thingStartPosition;
				}
			}
		}
	}
	public void SelfD(){
		onMove = false;
		onDestroy = true;
		thing.transform.position = thingStartPosition;
	}
	
	void OnMouseDown(){
		if (!enabled)
			return;
		onSelect = true;
		onDestroy = false;
		onMove = false;
		// The offset comes from this object's position but is added to thing's position while
		// dragging.
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	void onMouseDrag(){
		if (!enabled)
		return;
		if (!onSelect) return;
		if (!onDestroy) {
			onMove = false;
			Vector3 curtScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curtScreenPoint) + offset;
			thing.transform.position = curPosition;
		} 
		else {
			onMove = false;
		}

	}
	void onMouseUp(){
		if (!enabled)
		return;
		if (!onSelect) return;
		onSelect = false;
		StartCoroutine ("endTouch");
	}
	/// <summary>
	/// If thing has a collider, it is on for 0.1 s before the move starts. Without one, the move
	/// starts at once.
	/// </summary>
	IEnumerator endTouch(){
		if (thing.collider2D != null) {
			thing.collider2D.enabled= true;
			yield return new WaitForSeconds (0.1f);
			
			thing.collider2D.enabled= false;
			onSelect = false;
		}
		onMove = true;
	}
}
