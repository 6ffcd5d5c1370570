using UnityEngine;

/// <summary>
/// A panel light that shows its on or off material.
/// </summary>
public class PanelLED : MonoBehaviour {
    public Material onMaterial;
    public Material offMaterial;

    public void SetOn(bool on) {
        GetComponent<Renderer>().material = on ? onMaterial : offMaterial;
    }
}
