/*
 * Shows a hint marker at a drag target while the player holds this object, and removes it once the
 * object touches that target. Start takes the target from DragItemToTarget, DragNPlayObject or
 * manualTarget and creates a hidden hint from HintSample. Pressing shows the hint at the target's
 * collider center, at once the first time and later after 0 or 1 second, and releasing hides it.
 * With showIfNotStartPos, the hint also appears once the object leaves its starting local
 * position.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour
{
    public bool getFromDrag;
    public Collider2D manualTarget;
    public GameObject HintSample;
    GameObject myHint;
    Collider2D targetTemp;
    bool canShow;

    public bool secondHintHideRule = false;
    public bool showIfNotStartPos = false;
    Vector3 startPos;
    bool FisrtTime = true;

    // Use this for initialization
	void Start () 
    {
        if(getFromDrag)
        {
            DragItemToTarget dragItem = this.GetComponent<DragItemToTarget>(); 
            if(dragItem!=null)
            {
                targetTemp = dragItem.target;
            }
            DragNPlayObject dragNPlay = GetComponent<DragNPlayObject>();
            if(dragNPlay!=null)
            {
                // When both drag components exist, DragNPlayObject's target wins.
                targetTemp = dragNPlay.target;
            }
        }
        else
        {
            targetTemp = manualTarget;
        }


        // A target is required here. The hint is instantiated once and afterwards only moved and
        // toggled.
        myHint = (GameObject)Instantiate(HintSample, targetTemp.transform.position, Quaternion.identity);
        myHint.SetActive(false);
        startPos = transform.localPosition;
	}
   
    void Update()
    {
        if (showIfNotStartPos == false)
            return;
       
        
        if (transform.localPosition != startPos)
        {
            if (!myHint.activeSelf)
            {
                myHint.SetActive(true);
                myHint.transform.position = targetTemp.collider2D.bounds.center;
                canShow = false;
            }
        }
    }

    void OnMouseDown()
    {
        if(!this.enabled)
        {
            return;
        }

        canShow = true;
        if (FisrtTime)
        {
            doShowHint();
            FisrtTime = false;
        }
        else
        {
            // canShow is checked again when the delayed call runs, so releasing within that second
            // suppresses the hint.
            if (secondHintHideRule)
                Invoke("doShowHint", 1f);
            else
                Invoke("doShowHint", 0);
        }
    }

    void OnMouseUp()
    {
        if (!this.enabled)
        {
            return;
        }

        myHint.SetActive(false);
        canShow = false;
    }

    void doShowHint()
    {
        if ((canShow == true) && (!myHint.activeSelf))
        {
            myHint.SetActive(true);
            myHint.transform.position = targetTemp.collider2D.bounds.center;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!this.enabled)
        {
            return;
        }

        if (other.Equals(targetTemp))
        {
            showIfNotStartPos = false;
            canShow = false;
            myHint.SetActive(false);
			// Destroying the component triggers OnDestroy, which destroys the hint object.
			Destroy(this);
        }
    }

    void OnDestroy()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
            Destroy(myHint);
        }
    }

    void OnDisable()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
           
        }
    }
}
