/*
 * Routes left-mouse input to control panel parts. A click ray-casts from the main camera and calls
 * Press on the button, dial, lever, wire plug or twitter component whose collider tag was hit.
 * Holding the button over a PanelTouch collider presses it at the hit point every frame and starts
 * the touch sound once; releasing the button stops that sound. OpenPanelDoor plays the door tween
 * and is called from the cabinet phone menu.
 */
using UnityEngine;

public class PanelController : MonoBehaviour {
    public GameObject panelDoor;

    /// <summary>
    /// True while the touch sound is playing, so the sound starts once per hold and stops once on
    /// release.
    /// </summary>
    bool panelTouching = false;
    bool panelDoorOpen = false;

	void Start () {
	
	}
	
	void Update () {
        UpdatePanelClick();
    }

    public void OpenPanelDoor() {
        iTweenEvent.GetEvent(panelDoor, "open").Play();
        panelDoorOpen = true;
    }

    void UpdatePanelClick() {
        // Clicks are tested only on the frame the button goes down. Each tag expects the hit
        // object to carry the matching component type.
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only the nearest collider along the ray counts, so a closer object blocks any panel
            // part behind it.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                if (hit.collider.tag == "PanelButton") {
                    PanelButton pButton = hit.collider.gameObject.GetComponent<PanelButton>();
                    PanelButtonClick(pButton);
                }

                if (hit.collider.tag == "PanelDial") {
                    PanelDial pDial = hit.collider.gameObject.GetComponent<PanelDial>();
                    PanelDialClick(pDial);
                }

                if (hit.collider.tag == "PanelLever") {
                    PanelLever pLever = hit.collider.gameObject.GetComponent<PanelLever>();
                    PanelLeverClick(pLever);
                }

                if (hit.collider.tag == "PanelWirePlug") {
                    PanelWirePlug pWirePlug = hit.collider.gameObject.GetComponent<PanelWirePlug>();
                    PanelWirePlugClick(pWirePlug);
                }

                if (hit.collider.tag == "PanelTwitter") {
                    PanelTwitter pTwitter = hit.collider.gameObject.GetComponent<PanelTwitter>();
                    PanelTwitterClick(pTwitter);
                }
            }
        }

        // Touch uses the held state, so dragging updates the touch point every frame.
        if (Input.GetMouseButton(0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                if (hit.collider.tag == "PanelTouch") {
                    PanelTouch pTouch = hit.collider.gameObject.GetComponent<PanelTouch>();
                    PanelTouchClick(pTouch, hit.point);

                    // If the held cursor leaves the touch collider, the sound keeps playing until
                    // the button is released.
                    if (!panelTouching) {
                        SoundManager.Instance.PlayPanelTouch();
                        panelTouching = true;
                    }
                }
            }
        } else {
            if (panelTouching) {
                SoundManager.Instance.StopPanelTouch();
                panelTouching = false;
            }
        }
    }

    void PanelButtonClick(PanelButton button) {
        button.Press();
    }

    void PanelDialClick(PanelDial dial) {
        dial.Press();
    }

    void PanelLeverClick(PanelLever lever) {
        lever.Press();
    }

    void PanelWirePlugClick(PanelWirePlug plug) {
        plug.Press();
    }

    void PanelTouchClick(PanelTouch touch, Vector3 position) {
        touch.Press(position);
    }

    void PanelTwitterClick(PanelTwitter twitter) {
        twitter.Press();
    }
}
