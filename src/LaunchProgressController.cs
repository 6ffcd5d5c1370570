/*
 * Holds launch-stage progress by subscribing the inherited step handler to its static delegate.
 * Unlike the aim and arm controllers, it triggers nothing itself when full.
 */
using UnityEngine;

public class LaunchProgressController : ProgressController {

    public static LaunchProgressEvent StepComplete;

	void Start () {
        StepComplete += HandleStepComplete;	
	}
	
	void Update () {
	}

    void OnDestroy() {
        StepComplete -= HandleStepComplete;
    }

    public delegate void LaunchProgressEvent(); // declare a delegate
}
