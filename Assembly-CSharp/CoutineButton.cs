using UnityEngine;

public class CoutineButton : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
	}

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown ()
	{
			GameObject temp = transform.parent.gameObject;
			Debug.Log ("AAAAAAAAA"+temp.name);
			Destroy (temp);
	}
}
