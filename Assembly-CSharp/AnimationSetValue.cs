/*
 * Caches this object's Animator in Start, applies speed, and exposes setters for its integer
 * parameters, chiefly "stage", plus helpers to disable it, destroy the object and play or stop
 * sound.
 */
using UnityEngine;

public class AnimationSetValue : MonoBehaviour
{
	private Animator ani;
	public float speed=1;
	public int nextStepID;
	public AudioClip sound;
	public void Start(){
		ani=GetComponent<Animator> ();
		ani.speed=speed;
	}
	public void setIntValue(string key,int value){
		ani.SetInteger (key, value);
	}
	public void  setStageValue(int value){
		ani.SetInteger ("stage", value);
	}
	
	public void setManuelStageValue ()
	{
		ani.SetInteger ("stage", nextStepID);
	}

	public void Disable(){
		ani.enabled = false;
	}
	public void DestroyItself(){
		Destroy (gameObject);
	}
	/// <summary>
	/// Without a clip the attached AudioSource plays; a set clip plays at this position, and
	/// StopSound cannot halt it.
	/// </summary>
	public void PlaySound(){
		if (sound == null) {
			if(audio!=null)
				audio.Play();
		}
		else
			AudioSource.PlayClipAtPoint(sound,transform.position);
	}
	public void StopSound(){
		if (sound == null) {
			if(audio!=null)
				audio.Stop();
		}
	}
}
