/*
 * On the first click, applies whichever of a new world position, local rotation, local scale and
 * sprite are enabled, plays a sound at the world origin, and can destroy its collider. isDone
 * blocks later clicks and is exposed through checkDone.
 */
using UnityEngine;

public class TouchItem : MonoBehaviour {

    public bool useNewPos;
    public bool useNewScale;
    public bool useNewRotation;
    public bool useNewSprite;
    public bool DelColWhenEnd;

    public Transform newPos;
    public Vector3 newScale;
    public Vector3 newRotaion;
    public Sprite newSprite;
    public AudioClip soundOnTouch;
    bool isDone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        if(isDone)
        {
            return;
        }
        if (useNewPos)
        {
            transform.position = newPos.position;
        }
        if(useNewRotation)
        {
            transform.localRotation = Quaternion.Euler(newRotaion);
        }
        if (useNewScale)
        {
            transform.localScale = newScale;
        }
        if (useNewSprite)
        {
            GetComponent<SpriteRenderer>().sprite = newSprite;
        }

        if (soundOnTouch != null)
        {
            AudioSource.PlayClipAtPoint(soundOnTouch, Vector3.zero);
        }
        if(DelColWhenEnd)
        {
            // Without a collider, OnMouseDown no longer fires at all.
            Destroy(this.collider2D);
        }

        isDone = true;
    }
    public bool checkDone()
    {
        return isDone;
    }
}
