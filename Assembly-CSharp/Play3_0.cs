using UnityEngine;

public class Play3_0 : MonoBehaviour {

	public AudioClip[] laughs;
	public AudioClip showThink;
	// Use this for initialization
	void Start () {
		AudioSource.PlayClipAtPoint (laughs[Random.Range(0,laughs.Length)],Vector3.zero);
		Invoke ("st", 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void st(){
		AudioSource.PlayClipAtPoint (showThink,Vector3.zero);
	}
}
