/*
 * Lets the player drag an object and, on release, glides it back to a remembered local start
 * point. While it is held, it swaps sprite, sorting layer and child visibility, and it restores
 * them on arrival. The mouse callbacks set onTouch and onMove, and Update performs the return.
 * Setting onGoal stops both following and returning.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
	/// <summary>
	///내가 스스로 초기화 값 맞추기 : ReUpdate()
	/// 생으로 맞추지 말고 .
	/// </summary>

	public bool onGoal = false;	//골인점에 도달한 오브젝트의 경우 사라져야할 필요 때문에 여기 Dellobj를 True로 두어 골인 판정을 구분한다.
	public bool colJustInDrop = false;//드롭되는 순간만 충돌을 켜줌.
	public bool changeSpriteOnDrag = false;
	public Sprite newSprite;

	public bool changeSorterOnDrag = true;
	public string newSortLayer = "Drag";
	public int newSorting;
	public bool HideChildOnMove=false;
	public bool ShowChildOnMove=false;
	public float speedMoveBack=10;

	Vector3 screenPoint;	//조작용 스크린 점
	Vector3 offset;	//변환에 사용될offset점
	Vector3 thingStartPosition;	//오브젝트의 초기에 정해진으로 되돌아가기 위해 사용되는 점
	bool onMove = false;	//현재 움직이고 있는지.
	bool onTouch = false;

	//sort 조절용.
	int tempSortLayer;

	//SPRITE 기억.
	Sprite startSprite;

	SpriteRenderer sr;
	
	string mySortLayer = string.Empty;
	int mySort;

	//힌트이미지가 별도 존재할 경우.
	public GameObject myHint;

	void Awake ()
	{
		// Taken in Awake, before any Start, so the start point is the object's placement in the
		// scene until ReUpdate or setStartPoint replaces it.
		thingStartPosition = transform.localPosition;
		sr = GetComponent<SpriteRenderer> ();

		if (changeSpriteOnDrag)
			startSprite = sr.sprite;
		if (changeSorterOnDrag)
			if (sr != null) {
			mySortLayer = sr.sortingLayerName;
			mySort = sr.sortingOrder;
		}
	}
	public void setStartPoint(Vector3 point){
		thingStartPosition=point;
	}

	/// <summary>
	/// True once the object is more than 2 local units from its start, e.g. 2.5 units away after a
	/// drag.
	/// </summary>
	public bool checkThingInAction ()
	{
		if(Vector3.Distance(transform.localPosition,thingStartPosition)>2)
			return true;
		
		return false;
	}

	/// <summary>
	/// True within 0.2 units of the start; Update uses it to judge that the return has arrived and
	/// snaps the rest.
	/// </summary>
	bool checkDestroy ()
	{
		if(Vector3.Distance(transform.localPosition,thingStartPosition)<0.2f)
			return true;
		
		return false;
	}
	// Update is called once per frame
	void Update ()
	{
		if (changeSpriteOnDrag) {
			// Unity's Vector3 equality tolerates tiny differences, and the return snaps exactly
			// onto the start, so the start sprite comes back only once the object is home.
			if (transform.localPosition == thingStartPosition) {
				if (sr.sprite != startSprite)
					sr.sprite = startSprite;
			} else if (sr.sprite != newSprite)
				sr.sprite = newSprite;
		
		}


		if (onMove) {
			if (!onGoal) {//골인 이후에 들어오면 애니매이션을 여기서 걸어주면 되니까 제거
				// At the default speed of 10 and a 0.02 s frame, this moves 0.2 units per frame,
				// so from 3 units away it arrives in about 15 frames.
				transform.localPosition = Vector3.MoveTowards (transform.localPosition, thingStartPosition, speedMoveBack * Time.deltaTime);
			}
			
			if (checkDestroy ()) {
				transform.localPosition = thingStartPosition;
				if (myHint != null)
					myHint.SetActive (true);
				if (changeSpriteOnDrag)
					GetComponent<SpriteRenderer> ().sprite = startSprite;
				
				if (changeSorterOnDrag) {
					sr.sortingLayerName = mySortLayer;
					sr.sortingOrder = mySort;
					foreach (Transform child in transform) {
						if (child.GetComponent<SpriteRenderer> () != null) {
							child.GetComponent<SpriteRenderer> ().sortingLayerName = mySortLayer;	
						}
						
					}
				}

				if (HideChildOnMove) {
					foreach (Transform child in transform) {
						if (child.GetComponent<SpriteRenderer> () != null) {
							child.GetComponent<SpriteRenderer> ().enabled = true;	
						}
						
					}
				}
				// The collider, switched off on release, is re-enabled only here, so the object
				// can't be grabbed again until it is home.
				if(collider2D!=null)
					collider2D.enabled = true;
				onMove = false;
			}
		}
	}
	
	public void SelfD(){
		onMove = false;
		onGoal = false;
		transform.localPosition = thingStartPosition;
	}
	void OnMouseDown ()
	{
		if(!enabled)return;
		onTouch = true;
		onMove = false;
		// offset holds the gap between the pivot and the touched point, so the drag keeps that
		// grip instead of jumping the pivot to the cursor.
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		if (changeSpriteOnDrag)
			GetComponent<SpriteRenderer> ().sprite = newSprite;
		if (changeSorterOnDrag) {
			sr.sortingLayerName = newSortLayer;
			sr.sortingOrder = newSorting;
			foreach (Transform child in transform) {
				if (child.GetComponent<SpriteRenderer> () != null) {
					child.GetComponent<SpriteRenderer> ().sortingLayerName = newSortLayer;	
				}
					
			}
		}

		if (HideChildOnMove) {
			foreach (Transform child in transform) {
				if (child.GetComponent<SpriteRenderer> () != null) {
					child.GetComponent<SpriteRenderer> ().enabled = false;	
				}
				
			}
		}
		if (ShowChildOnMove) {
			foreach (Transform child in transform) {
					child.gameObject.SetActive(true);
				
			}
		}

		if(colJustInDrop)
		collider2D.enabled=false;
	}

	void OnMouseDrag ()
	{
		if(!enabled)return;
		// While time is frozen, as by the pause dialog, the object stays put.
		if(Time.timeScale==0)return;
		onTouch = true;
		if (!onGoal) { 
			onMove = false;
			Vector3 temp = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (temp) + offset;	
			curPosition.z = 0;
			// Clamping works in world coordinates, while the start point and the return use local
			// ones.
			if (useRange) {
				curPosition.x=Mathf.Clamp(curPosition.x,minX,maxX);
				curPosition.y=Mathf.Clamp(curPosition.y,minY,maxY);
			}
			transform.position = curPosition;		
		} else {
			onMove = false;
		}
		if (myHint != null)
		if (myHint.activeSelf)
			myHint.SetActive (false);
	}

	void OnMouseUp ()
	{
		if(!enabled)return;

		if(collider2D!=null)
		collider2D.enabled=false;

		if (ShowChildOnMove) {
			foreach (Transform child in transform) {
				child.gameObject.SetActive(false);			
			}
		}

		// With colJustInDrop the collider is on for just 0.1 s after release, letting triggers see
		// the drop, before EndWait turns it off and starts the return.
		if (colJustInDrop) {
			Invoke("EndWait",0.1f);
			if(collider2D!=null)
			collider2D.enabled=true;
		}
		else{
				onTouch = false;
				onMove = true;
		}
	}
	void EndWait(){
		if(collider2D!=null)
		collider2D.enabled=false;
		onTouch = false;
		onMove = true;
	}

	public bool isOnTouch(){
		return onTouch;
	}

	
	/// <summary>
	/// Reset moves the object back to its stored start, while ReUpdate keeps it where it is and
	/// makes that the new start; both clear every drag flag and show the hint.
	/// </summary>
	public void Reset(){
		transform.localPosition=thingStartPosition;
		onGoal=false;
		onTouch=false;
		onMove=false;
		if(myHint!=null)myHint.SetActive(true);
	}
	public void ReUpdate(){
		thingStartPosition=transform.localPosition;
		onGoal=false;
		onTouch=false;
		onMove=false;
		if(myHint!=null)myHint.SetActive(true);
	}
	public Vector3 getStartPos(){
		return thingStartPosition;
	}
	
	void OnDestroy(){
		if(myHint!=null)
			Destroy(myHint);
	}
	
	public bool isInStart(){
		if(transform.localPosition!=thingStartPosition)return false;
		return true;
	}
	//add by for camrea.
	public bool useRange=false;
	/// <summary>
	/// World-space limits applied by OnMouseDrag only when useRange is true.
	/// </summary>
	public float maxY;
	public float minY;
	public float maxX;
	public float minX;
}
