/*
 * Hides a hint object, or this object when MyHint is unset, and removes this component on the
 * first matching event. Depending on myMode, that event is a click on this object, any left mouse
 * press, or checkThing becoming active.
 */
using UnityEngine;

public class Hint1time : MonoBehaviour
{
    public enum DelMode { DelWhenTouchObject , DelWhenTouchScreen , DelWhenOtherActive 	}
    public GameObject MyHint;
    public DelMode myMode;
    public GameObject checkThing;
	// Use this for initialization
	void Start ()
    {
        if (MyHint == null)
        {
			MyHint = this.gameObject;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (myMode == DelMode.DelWhenTouchScreen)
        {
            if (Input.GetMouseButtonDown(0))
            {
                doAction();
            }
        }

        if (myMode == DelMode.DelWhenOtherActive)
        {
            if (checkThing.activeSelf)
            {
                doAction();
            }
        }
	
	}
	
    void OnMouseDown()
    {
        if (myMode == DelMode.DelWhenTouchObject)
        {
            Debug.Log("DEL WHEN TOUCH");
            doAction();
        }
    }

    void doAction()
    {
        MyHint.SetActive(false);
        // Only the component is destroyed, so the hint is hidden once and the checks stop for
        // good.
        Destroy(this);
    }
}
