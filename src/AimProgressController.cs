/*
 * Feeds aim puzzle completions into the inherited meter through the static StepComplete delegate,
 * then calls StartAim on the tagged LaunchController on the first frame the meter is full.
 */
using UnityEngine;

public class AimProgressController : ProgressController {

    public static AimProgressEvent StepComplete;

	void Start () {
	    StepComplete += HandleStepComplete;	
	}
	
	void Update () {
	    // The complete flag makes StartAim run once, even though the meter stays complete on every
	    // later frame.
	    if (meter.IsComplete() && !complete) {
            complete = true;
            LaunchController launchController = GameObject.FindGameObjectWithTag("LaunchController").GetComponent<LaunchController>();
            launchController.StartAim();
        }
	}

    void OnDestroy() {
        StepComplete -= HandleStepComplete;
    }

    public delegate void AimProgressEvent(); // declare a delegate
}
