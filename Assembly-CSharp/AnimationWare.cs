using UnityEngine;

public class AnimationWare : MonoBehaviour
{
	Animator ani;
	// Use this for initialization


	void Start ()
	{
		ani = GetComponent<Animator> ();
		ani.speed = 0;
		Invoke ("Ready2Go", Random.Range (1,3));
	}

	void Ready2Go ()
	{
		ani.speed = Random.Range (0.5f, 1);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
