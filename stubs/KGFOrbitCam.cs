// Plain stand-in for the KGF orbit camera, not the real asset: it keeps the objects it is given and
// prints the view that the camera turns to.
using System;
using UnityEngine;

public class KGFOrbitCam : MonoBehaviour {
    GameObject lookatTarget;
    GameObject upVectorSource;
    GameObject target;

    public void SetLookatTarget(GameObject lookat) {
        lookatTarget = lookat;
    }

    public void SetLookatUpVectorSource(GameObject source) {
        upVectorSource = source;
    }

    public void SetTarget(GameObject newTarget) {
        target = newTarget;
        Console.WriteLine("camera: looks at " + lookatTarget.name + " from " + target.name);
    }

    public GameObject GetLookatTarget() {
        return lookatTarget;
    }
}
