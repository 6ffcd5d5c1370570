using UnityEngine;

/// <summary>
/// A number wheel: each press turns it a tenth of a turn to the next number, 9 wrapping to 0.
/// </summary>
public class PanelDial : MonoBehaviour {
    public int number;

    private bool spinnable = true;

    public void Press() {
        if (!spinnable) {
            return;
        }

        number = (number + 1) % 10;
        transform.Rotate(0.0f, 0.0f, 36.0f);
        SoundManager.Instance.PlayPanelWheel();
    }

    public void SetSpinnable(bool value) {
        spinnable = value;
    }
}
