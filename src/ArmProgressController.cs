/*
 * Feeds arm puzzle completions into the inherited meter through the static StepComplete delegate,
 * then calls StartArm on the tagged LaunchController on the first frame the meter is full.
 */
using UnityEngine;

public class ArmProgressController : ProgressController {

    public static ArmProgressEvent StepComplete;

	void Start () {
	    StepComplete += HandleStepComplete;
	}
	
	void Update () {
        // The complete flag makes StartArm run once, even though the meter stays complete on every
        // later frame.
        if (meter.IsComplete() && !complete) {
            complete = true;
            LaunchController launchController = GameObject.FindGameObjectWithTag("LaunchController").GetComponent<LaunchController>();
            launchController.StartArm();
        }
    }

    void OnDestroy() {
        StepComplete -= HandleStepComplete;
    }

    public delegate void ArmProgressEvent(); // declare a delegate
}
