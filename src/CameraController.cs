/*
 * Switches an orbit camera between left, center and right views when the mouse reaches a screen
 * edge, and locks it to an end view once EndSequence is called. Each view pairs a look-at object,
 * which is also the up-vector source, with an orbit target. The inBound flag lets each edge visit
 * move the view one step only, because the cursor must pass through the middle region before
 * another switch can happen.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject lookAtCenter;
    public GameObject lookAtLeft;
    public GameObject lookAtRight;
    public GameObject lookAtEnd;
    public GameObject targetCenter;
    public GameObject targetLeft;
    public GameObject targetRight;
    public GameObject targetEnd;

    /// <summary>
    /// Each edge zone is the outer 5% of the screen width.
    /// </summary>
    private const float MOUSE_BOUND_X = 0.05f;

    private KGFOrbitCam orbitCam;
    private bool endSequence = false;
    /// <summary>
    /// Starts true, so a cursor already in an edge zone at start causes no switch until it first
    /// visits the middle region.
    /// </summary>
    private bool inBound = true;

    void Start() {
        orbitCam = GetComponent<KGFOrbitCam>();
        orbitCam.SetLookatTarget(lookAtCenter);
        orbitCam.SetLookatUpVectorSource(lookAtCenter);
        orbitCam.SetTarget(targetCenter);
    }

    public void EndSequence() {
        endSequence = true;
        orbitCam.SetLookatTarget(lookAtEnd);
        orbitCam.SetLookatUpVectorSource(lookAtEnd);
        orbitCam.SetTarget(targetEnd);
    }

    void Update () {
        // After EndSequence the end view is held and mouse input is ignored.
        if (endSequence) {
            return;
        }

        // Fraction of screen width; for example, x = 48 on a 960-pixel-wide screen gives 0.05,
        // which counts as the left edge.
        float mouseXPct = (Input.mousePosition.x/ Screen.width);

        GameObject currentTarget = orbitCam.GetLookatTarget();
        if (mouseXPct <= MOUSE_BOUND_X) {
            if (!inBound) {
                // The left edge moves one view leftward: center goes to left, right goes to
                // center, and a camera already at left stays put.
                if (currentTarget == lookAtCenter) {
                    orbitCam.SetLookatTarget(lookAtLeft);
                    orbitCam.SetLookatUpVectorSource(lookAtLeft);
                    orbitCam.SetTarget(targetLeft);
                } else if (currentTarget == lookAtRight) {
                    orbitCam.SetLookatTarget(lookAtCenter);
                    orbitCam.SetLookatUpVectorSource(lookAtCenter);
                    orbitCam.SetTarget(targetCenter);
                }

                inBound = true;
            }
        } else if (mouseXPct >= (1.0f - MOUSE_BOUND_X)) {
            if (!inBound) {
                // This mirrors the left edge: center goes to right, left goes to center, and right
                // stays put.
                if (currentTarget == lookAtCenter) {
                    orbitCam.SetLookatTarget(lookAtRight);
                    orbitCam.SetLookatUpVectorSource(lookAtRight);
                    orbitCam.SetTarget(targetRight);
                } else if (currentTarget == lookAtLeft) {
                    orbitCam.SetLookatTarget(lookAtCenter);
                    orbitCam.SetLookatUpVectorSource(lookAtCenter);
                    orbitCam.SetTarget(targetCenter);
                }

                inBound = true;
            }
        } else {
            inBound = false;
        }
    }
}
