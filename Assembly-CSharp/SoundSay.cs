using UnityEngine;

/// <summary>
/// Plays a random clip from sayThings, sets the Animator's "stage" to SayStageValue, and after the
/// clip's length resets the stage to 0.
/// </summary>
public class SoundSay : MonoBehaviour {
	public AudioClip[] sayThings;
	public int SayStageValue=1;
	private Animator myAni;
	float length2Back;
	bool isPlay;
	// Use this for initialization
	void Start () {
		myAni = GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Say(){
		// Calls made while a clip is still playing are ignored. isPlay is cleared only by aniBack.
		if (isPlay) return;
		isPlay = true;
		audio.clip = sayThings [Random.Range (0, sayThings.Length)];
		audio.Play ();
		length2Back = audio.clip.length;
		if (myAni != null)
			myAni.SetInteger ("stage",SayStageValue);
		Invoke ("aniBack", length2Back);
	}
	public bool isSay(){
		return isPlay;
	}
	public void Smile(){
		if (isPlay) return;
	}
	void aniBack(){
		isPlay = false;
		if (myAni != null)
			myAni.SetInteger ("stage",0);
	}
}
