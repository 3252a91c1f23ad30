using UnityEngine;

/// <summary>
/// Shows one of five sprites, each paired by index with a url that a click opens.
/// </summary>
public class ImageSlides : MonoBehaviour {
	public Sprite[] pics ;
	public string[] url;
	private int index;
	void Start(){
		index = Random.Range(0,5);
		GetComponent<SpriteRenderer> ().sprite=pics[index];
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// Escape picks a new index from 0 to 4 that differs from the current one.
			while(true) {
				int ranIndex =Random.Range(0,5);
				if (ranIndex!=index){
					index=ranIndex;
					break;
				}
			}
			GetComponent<SpriteRenderer> ().sprite=pics[index];
		}
	}
	void OnMouseDown(){
		Application.OpenURL (url[index]);

	}
}
