using UnityEngine;

/// <summary>
/// A button that toggles on each press while it is pressable. A button that is neither on nor
/// pressable shows the middle material.
/// </summary>
public class PanelButton : MonoBehaviour {
    private bool pressed = false;
    private bool pressable = true;

    public void Press() {
        if (!pressable) {
            return;
        }

        pressed = !pressed;
        if (pressed) {
            SoundManager.Instance.PlayPanelButtonOn();
        } else {
            SoundManager.Instance.PlayPanelButtonOff();
        }
        UpdateMaterial();
    }

    public bool IsPressed() {
        return pressed;
    }

    public void SetOn() {
        pressed = true;
        UpdateMaterial();
    }

    public void SetPressable(bool value) {
        pressable = value;
        UpdateMaterial();
    }

    void UpdateMaterial() {
        if (pressed) {
            GetComponent<Renderer>().material = UIManager.Instance.panelButtonOnMat;
        } else if (pressable) {
            GetComponent<Renderer>().material = UIManager.Instance.panelButtonOffMat;
        } else {
            GetComponent<Renderer>().material = UIManager.Instance.panelButtonMidMat;
        }
    }
}
