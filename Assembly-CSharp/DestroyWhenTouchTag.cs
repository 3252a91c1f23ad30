using UnityEngine;

public class DestroyWhenTouchTag : MonoBehaviour
{
	public string targetTag="WaterKill";
	public bool JustDelOnMove=true;
	// 상대를 죽이는데 필요한 정도 인식
	public float killStep=0.01f;
	public float targetStep=0.3f;
	public enum mode{
		GoToBIG,GoToSMALL
	}
	public mode MyMode=mode.GoToSMALL;
	//진짜 삭제할지.
	public bool DelThisOnDone=true;
	
	public GameObject wineffect;
	public AudioClip soundOnWin;

	public GameObject[] thing2ActiveOnDone;
	public GameObject[] thing2DisActiveOnDone;

	Vector3 prePos;
	SpriteRenderer sr;
	bool isDone;
	// Use this for initialization
	void Start ()
	{
		sr = GetComponent<SpriteRenderer> ();
		isDone = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(!enabled)return;
		if (other.gameObject.tag == targetTag) {
				Debug.Log(targetTag);
				Vector3 cpos=other.transform.position;
				cpos.z=0;
			if(JustDelOnMove){
				if(Vector3.Distance(cpos,prePos)>0.1f){
					UpdateMi();
				}
			}else
				UpdateMi();
			prePos=cpos;
		}
		
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(!enabled)return;
		if(isDone)return;
		if(other.gameObject.tag==targetTag)
		if(audio!=null)
		if(audio.isPlaying)
		audio.Stop();
	}

	void UpdateMi(){
		if (audio != null)
		if (!audio.isPlaying)
			audio.Play ();
		
		if (isDone) return;
		
		Color tempcolr=Color.white;
		if (sr != null) {
			tempcolr = sr.color;
		} else {
			tempcolr=particleSystem.startColor;
		}
		tempcolr.a -= killStep;
		
		if (notYetDone(tempcolr.a)) {
			if (sr != null) {
				sr.color = tempcolr;
			} else {
				particleSystem.startColor = tempcolr;
			}
		} else {
			isDone=true;
			if (wineffect != null)
				Instantiate (wineffect, transform.position, Quaternion.identity);
			if (soundOnWin != null)
				AudioSource.PlayClipAtPoint (soundOnWin, Vector3.zero);
			
			//특수액션 1 : 활성화
			foreach (GameObject item in thing2ActiveOnDone) {
				item.SetActive(true);
			}
			//특수액션 2 : 비활성화
			foreach (GameObject item in thing2DisActiveOnDone) {
				item.SetActive(false);
			}
			if(DelThisOnDone)
				Destroy(gameObject);
		}
		
	}
	// 이 오브젝트가 심판을 본다.
	//입력받은 목서도달 vs 입력상태값
	/// <summary>
	/// 현재 optout값을 확인해서, 아직 타겟에 도달하지 않았으면 True를 돌려준다.
	/// </summary>
	/// <returns><c>true</c>, if not yet done, <c>false</c> otherwise.</returns>
	/// <param name="input">Input.</param>
	bool notYetDone(float input){
		switch(MyMode){
		case mode.GoToBIG:
			return input<=targetStep;
		case mode.GoToSMALL:
			return input>=targetStep;
		}
		return false;
	}
}
