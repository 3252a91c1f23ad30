using UnityEngine;

public class SoundItem : MonoBehaviour {
	public bool playOnMove;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		if (audio != null) {
			audio.Stop();
		}
		startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (playOnMove) {
			if (transform.localPosition!=startPos){
				if (!audio.isPlaying){
					audio.Play();
				}
			}
			else{
				if (audio.isPlaying){
					audio.Stop();
				}
			}
		}
	}
	void OnTriggerEnter2D(){
	}
}
