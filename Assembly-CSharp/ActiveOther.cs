using UnityEngine;

public class ActiveOther : MonoBehaviour
{
	//이 오브젝트가 조작하고자 하는 대상들.
	public GameObject[] thing2controls;
	public enum ACTIVEMODE{
		ACTIVE,
		DISACTIVE,
		ACTIVECOLLIDER,
		DISACTIVECOLLIDER,
		DESTROY,
		ACTIVEDRAG
	}
	public ACTIVEMODE[]action2controls;

	public bool useFlyEffect =false;
	public Vector3 visionOffset;
	public Vector3 invisionOffset;
	//EVENT기반 상태제어 리스트이다.
	// OnStart시 실행.
	public bool ActiveOnStart=false;
	// OnDestroy시 실행
	public bool ActiveOnDestroy=false;
	// 아예 스스로가 터치 된다면 실행.
	public bool ActiveOnClick=false;
	// 아니메이션이 멈추면 실행.
	public bool ActiveIfAnimationZero=false;
	// 내 바로 하위object가 하나도 없으면 실행.
	public bool ActiveIfNoChild=false;
	//바로 하위 object가 내가 원할 때 실행,
	public bool ActiveIfHaveNumChild=false;
	public int numChild;
	//누가 '나'하고 충돌하면 실행.(그냥 단순한 trigger)
	public bool ActiveIfOnTarget = false;
	public Collider2D target;
	//checker상태를 볼 때
	public bool useChecker=false;
	public GameObject[]checkers;
	//checker가 모든 sprite를 다 지우면 발동.
	public bool ActiveIfcheckerDellAll=false;
	//반대로, checker가 하나라도 sprite가 있으면 발동.
	public bool ActiveIfcheckerHaveSprite=false;
	//Dust Clearn이 true일 때
	public bool ActiveIfDustClearn=false;
	//나의 소리를 띄울 지.
	public bool SayOnAction=false;
	public ClearDust myDust;
	public bool usedelay=false;
	// 발동후 나를 삭제할 지
	public bool DestroyMeAfterActive=false;
	/// <summary>
	/// 지연 받아들이기
	/// </summary>
	public float delayTime;
	// 승리효과
	public GameObject winEffect;
	// 승리효과 사운드
	public AudioClip soundOnAction;
	private Vector3 correctPos;

	private bool onTarget=false;
	private SoundSay say;
	void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{
		if (ActiveOnStart)
			ActiveThing ();//한번해두면 나중에는 even기반으로 바뀜.
		if(SayOnAction)
			say=FindObjectOfType(typeof(SoundSay)) as SoundSay;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//탐침1//
		if (ActiveIfNoChild) {//자식이 0이면.
			if (transform.childCount == 0) {
				Debug.Log (gameObject.name + "ZERO ACTIVE");
				ActiveIfNoChild = false;
				ActiveThing ();
			}
		}


		//탐침2//
		if (ActiveIfHaveNumChild) {//자식이 따로 정해준 수만큼 있으면
			if (transform.childCount == numChild) {
				Debug.Log (gameObject.name + "NUM ACTIVE");
				ActiveIfHaveNumChild = false;
				ActiveThing ();
			}
		}

		//탐침3//
		if (ActiveIfAnimationZero) {
			if (GetComponent<Animator> ().speed == 0) {
				ActiveIfAnimationZero = false;
				ActiveThing ();
			}
		}

		//탐침4//
		if (useChecker) {
			if (ActiveIfcheckerDellAll) {
				if (checker_delAll ()) {
					ActiveIfcheckerDellAll = false;
					ActiveThing ();
				}
			}
			if (ActiveIfcheckerHaveSprite) {
				if (checker_haveSprite ()) {
					ActiveIfcheckerHaveSprite = false;
					ActiveThing ();
				}
			}
		}
		//탐침5//
		if(ActiveIfDustClearn){
			if (myDust.checkDone ()) {
				ActiveIfDustClearn = false;
				ActiveThing ();
			}
		}
	}

	/// <summary>
	/// 체크할 대상들이 아무것도 없을 때
	/// </summary>
	/// <returns><c>true</c>, if delete all was checkered, <c>false</c> otherwise.</returns>
	bool checker_delAll ()
	{
		foreach (GameObject item in checkers) {
			if (item != null) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Checkers the have sprite.
	/// </summary>
	/// <returns><c>true</c>, if have sprite, <c>false</c> otherwise.</returns>
	bool checker_haveSprite ()
	{
		foreach (GameObject item in checkers) {
			if (item == null || item.GetComponent<SpriteRenderer> ().sprite == null) {
				return false;
			}
		}
		return true;
	}
	//한번 누르면 발동.
	void OnMouseDown ()
	{
		Debug.Log(gameObject.name+" on click");
		if (ActiveOnClick) {
			Debug.Log ("Action on click");
			ActiveThing ();
		}
	}
	//내 외부의 역할을 하는 Trigger의 상태를 볼 때
	void OnTriggerEnter2D (Collider2D other)
	{
		if (!ActiveIfOnTarget)
			return;
		//만약에 터치 대상이 하나라도 들어오면.
		if(!onTarget)
		if (other == target) {
			onTarget=true;
			ActiveThing ();
		}
	}

	//대상을 조작하는 명령을 직관적으로 한다.
	public void ActiveThing ()
	{
		if (usedelay) {
			Invoke ("doActive", delayTime);
		} else
			doActive ();
	}

	void doActive ()
	{
		if(SayOnAction)
			if(say!=null)
			say.Say();

		if (winEffect != null)
			Instantiate (winEffect, Vector3.zero, Quaternion.identity);
		if (soundOnAction != null)
			AudioSource.PlayClipAtPoint (soundOnAction, Vector3.zero);

		for (int i=0; i<thing2controls.Length; i++) {

			switch (action2controls [i]) {
			case ACTIVEMODE.ACTIVE://대상을 동적으로 활성화
				if (useFlyEffect) {
				Vector3 correctPos=thing2controls[i].transform.position;
				thing2controls[i].transform.position=correctPos+invisionOffset;
				thing2controls[i].SetActive(true);
				iTween.MoveTo (thing2controls [i], iTween.Hash ("position", correctPos+visionOffset,
				               "time", 1, "looptype", iTween.LoopType.none,
				               "oncomplete", "activeThing", "oncompletetarget", gameObject,
				               "oncompleteparams", thing2controls [i]));
				} else
					thing2controls [i].SetActive (true);
				break;
			case ACTIVEMODE.DISACTIVE://대상을 비활성화
				if (useFlyEffect) {
				Vector3 correctPos=thing2controls[i].transform.position;
				iTween.MoveTo (thing2controls [i], iTween.Hash ("position", correctPos+invisionOffset,
				               "time", 1,
				               "oncomplete", "DisactiveThing", "oncompletetarget", gameObject,
				               "oncompleteparams", thing2controls [i]));
				} else
					thing2controls [i].SetActive (false);
				break;
			case ACTIVEMODE.ACTIVECOLLIDER:
				thing2controls [i].collider2D.enabled = true;
				break;
			case ACTIVEMODE.DISACTIVECOLLIDER:
				thing2controls [i].collider2D.enabled = false;
				break;
			case ACTIVEMODE.ACTIVEDRAG:
				thing2controls [i].GetComponent<Drag> ().ReUpdate ();
				thing2controls [i].GetComponent<Drag> ().enabled = true;
				break;
			case ACTIVEMODE.DESTROY:
				if (useFlyEffect) {
					Vector3 correctPos=thing2controls [i].transform.position;
					iTween.MoveTo (thing2controls [i], iTween.Hash ("position", correctPos+invisionOffset,
				               "time", 1,
				               "oncomplete", "DelThing", "oncompletetarget", gameObject,
				               "oncompleteparams", thing2controls [i]));
				} else
					Destroy (thing2controls [i]);
				break;
			}
		}
		if (DestroyMeAfterActive)
			if(useFlyEffect)
			Destroy (gameObject,1.5f);
			else
			Destroy (gameObject);
	}
	void activeThing (GameObject temp)
	{

		Debug.Log ("AcTIVE" + temp.name);

		if (temp.GetComponent<Drag> () != null)
			temp.GetComponent<Drag> ().ReUpdate ();

		temp.SetActive (true);
	}

	void DisactiveThing (GameObject temp)
	{
		temp.SetActive (false);
	}

	void DelThing (GameObject temp)
	{
		Destroy (temp);
	}

	void OnDestroy ()
	{
		if (ActiveOnDestroy) {
			Debug.Log ("FROM"+gameObject.name+"It Destroy,so u cant use delay,Remove delay mode or itween del");
			ActiveThing();
		}
	}
}
