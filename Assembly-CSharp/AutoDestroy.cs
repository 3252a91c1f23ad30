using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
	public float timeToDestroy=0.05f;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating ("makeDestroy", timeToDestroy, timeToDestroy);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void makeDestroy ()
	{
		Destroy (gameObject);
	}
}
