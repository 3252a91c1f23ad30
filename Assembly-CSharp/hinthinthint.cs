/*
 * Pulses the object's scale between its starting scale and 0.2 larger on each axis. The target
 * swaps once per second and the scale eases 10% of the gap each frame, until a click restores the
 * starting scale and removes the component.
 */
using UnityEngine;

public class hinthinthint : MonoBehaviour
{
    bool canShow;
    Vector3 targetScale;
    Vector3 scale1;
    Vector3 scale2;
    Vector3 tempScale;
    // Use this for initialization
    void Start()
    {
        scale1 = transform.localScale;
        scale2 = scale1 + 0.2f * Vector3.one;
        canShow = true;
        InvokeRepeating("ScaleDo", 0, 1f);
    }

    void Update()
    {
        tempScale = Vector3.Lerp(transform.localScale, targetScale, 0.1f);
        transform.localScale = tempScale;
    }

    void OnMouseDown()
    {
        canShow = false;
        transform.localScale = scale1;
        Destroy(this);
    }

    void ScaleDo()
    {
        if (canShow == false)
        {
            return;
        }
        // The first call sets targetScale to scale2, since its zero default never equals scale1
        // unless the starting scale is zero.
        if (targetScale == scale1)
        {
            targetScale = scale2;
        }
        else
        {
            targetScale = scale1;
        }
    }
}
