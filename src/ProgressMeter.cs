/*
 * Shows progress through its child objects. Each CompleteStep swaps the next child to the on
 * material and plays a confirm sound. The meter is complete when completeCount equals the number
 * of children.
 */
using UnityEngine;

public class ProgressMeter : MonoBehaviour {
    public Material stepOnMaterial;
    public Material stepOffMaterial;

    public int stepCount;
    public int completeCount;

	void Start () {
        // stepCount is overwritten with the child count, replacing any inspector value.
        stepCount = transform.childCount;
	}

    public void CompleteStep() {
        // Children light in hierarchy order: with three children, successive calls light indices
        // 0, 1 and 2.
        Transform step = transform.GetChild(completeCount);
        step.GetComponent<Renderer>().material = stepOnMaterial;
        SoundManager.Instance.PlayIntercomConfirm();
        completeCount++;
    }

    public bool IsComplete() {
        if (completeCount == stepCount) {
            return true;
        } else {
            return false;
        }
    }
	
	void Update () {
	}
}
