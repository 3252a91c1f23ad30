using UnityEngine;

public class ButtonInterface : MonoBehaviour
{
	public iTween.EaseType easetype;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown(){
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1.5f,1.5f,1),"time",1f,"easetype",easetype,"looptype",iTween.LoopType.pingPong,
		                                 	"oncomplete","go"));
	}
	void go(){
		Debug.Log("GO");
	}
}
