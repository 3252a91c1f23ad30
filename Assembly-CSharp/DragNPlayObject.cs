/*
 * When a dragged object reaches a target, matched either by collider or by tag, it hides itself
 * and fires an action: activating an object or setting the Animator integer "stage". Unless
 * delOnTarget is set, ComeBack runs after time2enableBack seconds to undo the activation, reset
 * the Drag, and show and re-enable the object. With disableButtonsOnAction, the colliders of every
 * object tagged buttonsTab are turned off on contact and turned back on by ActiveButtonBack after
 * the same delay.
 */
using UnityEngine;

public class DragNPlayObject : MonoBehaviour {

    public enum ActionMode { ActiveObject, ChangeAnimaionStage }
  
    public enum TargetMode { BYCOL, BYTAG }
	public Collider2D target;
	public string targetTag;
    public TargetMode targetmode = TargetMode.BYCOL;
    public ActionMode actionMode = ActionMode.ActiveObject;

    public float time2enableBack = 3;
    public GameObject onTargetAction;
    public Animator onTargetAnimator;
    public int onTargetAnimatorStage;

    public bool delOnTarget;
    public bool disableButtonsOnAction = false;
    public string buttonsTab = "ButtonItem";
	Drag drag;
    SpriteRenderer sr;
   
    void Start()
    {
        if (onTargetAction!=null)
        {
            // Hidden at start so that it only appears on contact.
            onTargetAction.SetActive(false);  
        }
        drag = this.GetComponent<Drag>();
        sr = this.GetComponent<SpriteRenderer>();
       
    }
	
	void Update ()
	{
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (targetmode == TargetMode.BYCOL)
        {
            if(other == target)
            {
                OnTriggerEnter2DEvent(other);
            }
        }
        if(targetmode == TargetMode.BYTAG)
        {
            if(other.tag.Equals(targetTag))
            {
                OnTriggerEnter2DEvent(other);
            }
        }
    }

    void OnTriggerEnter2DEvent(Collider2D other)
    {
        if(drag!=null)
        {
            drag.onGoal = true;
        }
        // Turning off its own collider stops repeated triggers until ComeBack turns it back on.
        // With delOnTarget it stays off and the sprite stays hidden.
        this.collider2D.enabled = false;
        if (disableButtonsOnAction)
        {
            GameObject[] buttons = GameObject.FindGameObjectsWithTag(buttonsTab);
            foreach (GameObject button in buttons)
            {
                if (button.collider2D != null)
                {
                    button.collider2D.enabled = false;
                }
            }
        }

        if (sr != null)
        {
            sr.enabled = false;
        }
        if (actionMode == ActionMode.ActiveObject)
        {
            // ActiveObject mode needs onTargetAction set, and ChangeAnimaionStage mode needs
            // onTargetAnimator set.
            onTargetAction.SetActive(true);
        }
        if (actionMode == ActionMode.ChangeAnimaionStage)
        {
           onTargetAnimator.SetInteger("stage", onTargetAnimatorStage);
        }
         
        if (!delOnTarget)
        {
            Invoke("ComeBack", time2enableBack);
        }

        if (disableButtonsOnAction)
        {
            Invoke("ActiveButtonBack", time2enableBack);
        }
    }


    void ComeBack()
    {
        if (actionMode == ActionMode.ActiveObject)
        {
            onTargetAction.SetActive(false);
        }
        if(drag!=null)
        {
            drag.Reset();
        }
        this.collider2D.enabled = true;
        if (sr != null)
        {
            sr.enabled = true;
        }

    }

    void ActiveButtonBack()
    {
        if (disableButtonsOnAction)
        {
            GameObject[] buttons = GameObject.FindGameObjectsWithTag(buttonsTab);
            foreach (GameObject button in buttons)
            {
                // Buttons whose renderer is hidden are skipped so that they stay unclickable.
                // Buttons without a SpriteRenderer are re-enabled.
                if ((button.GetComponent<SpriteRenderer>() != null) && (button.GetComponent<SpriteRenderer>().enabled == false))
                {
                    continue;
                }
                if (button.collider2D != null)
                {
                    button.collider2D.enabled = true;
                }
            }
        }

    }
}
