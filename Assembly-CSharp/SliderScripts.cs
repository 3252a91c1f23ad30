using UnityEngine;

/// <summary>
/// Shows a random sprite from img and opens the link with the same index when clicked. Escape picks
/// a different one.
/// </summary>
public class SliderScripts : MonoBehaviour {
	public Sprite [] img;
	public string [] link;
	private int index ;
	// Use this for initialization
	void Start () {
		makeNewLink();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			makeNewLink();
		}
	}
	void OnMouseDown(){
		Application.OpenURL (link [index]);
	}
	private void makeNewLink(){
		while(true) {
			int ran = Random.Range(0,img.Length);
			// Rerolls until the pick differs from the current index, unless there is only one
			// image. Since index starts at 0, the first pick skips 0 when there are two or more
			// images.
			if (ran==index && img.Length>1) continue;
			index=ran;
			break;
		}
		GetComponent<SpriteRenderer>().sprite = img[index] ; 
	}
}
