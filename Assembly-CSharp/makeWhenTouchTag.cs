/*
 * While this trigger overlaps a collider tagged Dust and checker is active, spawns xaphongPrefab
 * at this position during each physics step in which this object has moved. Each clone is parented
 * to the dust, and the attached audio starts if it is idle.
 */
using UnityEngine;

public class makeWhenTouchTag : MonoBehaviour {
	public GameObject xaphongPrefab;
	public GameObject checker;
	public AudioClip soundSlap;
	Vector3 PrePos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D other){
		if (!checker.activeSelf) {
			return;
				}
		if (other.tag == "Dust") {
				if(Vector3.Distance(transform.position,PrePos)>0){
				GameObject clone = (GameObject) Instantiate (xaphongPrefab, transform.position, Quaternion.identity);
					if(audio!=null){
						if(!audio.isPlaying){
							audio.Play();
						}
					}
				// Parenting the clone to the dust means it moves with the dust and is destroyed
				// along with it.
				clone.transform.parent=other.transform;
				}
				// PrePos is updated on every Dust contact, so a stationary object spawns nothing.
				PrePos=transform.position;
				}
	}
}
