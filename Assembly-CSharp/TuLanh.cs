/*
 * Runs a click-driven sequence kept in the Animator's "stage" integer: stage 0 opens and schedules
 * NextStep, and stage 1 with a child object closes and schedules Win.
 */
using UnityEngine;

public class TuLanh : MonoBehaviour
{
    public AudioClip clickSound;
    public GameObject myHint;
    public GameObject[] thing2Active1;
    public Collider2D[] col2Active1;
    public GameObject winThing;
    Animator ani;

	// Use this for initialization
	void Start ()
    {
        ani = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnMouseDown()
    {
        if (ani.GetInteger("stage") == 0)
        {
            AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
            // Invoke finds methods by name, so renaming NextStep silently cancels the delayed
            // reveal.
            Invoke("NextStep", 2);
            myHint.SetActive(false);
            ani.SetInteger("stage", 1);
        }
        else if (ani.GetInteger("stage") == 1 && transform.childCount > 0)
        {
            AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
            ani.SetInteger("stage", 2);
            Invoke("Win", 1);
            myHint.SetActive(false);
        }
    }

    void NextStep()
    {
        foreach(GameObject gO in thing2Active1)
        {
            gO.SetActive(true);
        }
        foreach(Collider2D col in col2Active1)
        {
            col.enabled = true;
        }
    }

    void Win()
    {
        winThing.SetActive(true);
    }
}
