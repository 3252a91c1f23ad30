using UnityEngine;

public class ActiveOtherAnimtaor : MonoBehaviour
{
	public Animator ani;
	public bool ActiveOnClick = false;
	public int targetAnimatorStage;

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnMouseDown ()
	{
		if (ActiveOnClick) {
			setOtherAnimatorValue (targetAnimatorStage);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void setOtherAnimatorValue (int i)
	{
		ani.SetInteger ("stage", i);
	}
}
