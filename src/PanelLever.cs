using UnityEngine;

/// <summary>
/// A switch that flips on or off with each press while it is pressable.
/// </summary>
public class PanelLever : MonoBehaviour {
    private bool leverOn = false;
    private bool pressable = true;

    public void Press() {
        if (!pressable) {
            return;
        }

        leverOn = !leverOn;
        SoundManager.Instance.PlayPanelLever();
    }

    public bool GetLeverOn() {
        return leverOn;
    }

    public void SetPressable(bool value) {
        pressable = value;
    }
}
