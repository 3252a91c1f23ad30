using UnityEngine;

public class CamareAutoFull : MonoBehaviour
{
	//내가 사용하는 폰의 비율은 1.6666667이다 다른것에 대응...
	public float myAspect = 1.6666666f;

	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = myAspect;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

}
