using UnityEngine;

/// <summary>
/// Toggles sound on and off and remembers the choice in PlayerPrefs under "Sound". The global
/// AudioListener volume is set to 1 or 0.
/// </summary>
public class SoundButtonScript : MonoBehaviour {

	private static int SOUND_OFF = 1;
	private static int SOUND_ON = 0;
	private GameManager _gm;
	public Sprite[] next;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () {
		_gm=FindObjectOfType<GameManager> ();
		// Starts GameManager's background music if it is not already playing.
		if (_gm != null && !_gm.audio.isPlaying) {
			_gm.audio.enabled=true;
			_gm.audio.Play();
		}
		render = GetComponent<SpriteRenderer> ();
		// GetInt returns 0 when the key is missing, so sound starts on by default.
		int status = PlayerPrefs.GetInt ("Sound"); 
		if (status == SOUND_ON) {
			TurnOnSound ();
		} else {
			TurnOffSound ();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		// The current sprite marks the state: next[0] means on, so a click turns sound off.
		if (render.sprite.Equals (next[0])) {
			TurnOffSound();
		}
		else{
			TurnOnSound();
		}
	}
	private void TurnOnSound(){
		PlayerPrefs.SetInt ("Sound", SOUND_ON);
		render.sprite = next [0];
		AudioListener.volume = 1;
	}
	private void TurnOffSound(){
		PlayerPrefs.SetInt ("Sound", SOUND_OFF);
		render.sprite = next [1];
		AudioListener.volume = 0;
	}
}
