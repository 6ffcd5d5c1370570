using UnityEngine;

/// <summary>
/// A jack on the panel. Pressing a plug that holds a wire takes the wire into the hand; pressing an
/// empty plug with a wire in hand plugs it in there.
/// </summary>
public class PanelWirePlug : MonoBehaviour {
    public PanelWire wire;

    private static PanelWire wireInHand;

    void Start() {
        if (wire != null) {
            wire.SetCurrentPlug(this);
        }
    }

    public void Press() {
        if (wire != null) {
            if (wireInHand == null) {
                wireInHand = wire;
                wire.SetCurrentPlug(null);
                wire = null;
            }
        } else if (wireInHand != null) {
            wire = wireInHand;
            wireInHand = null;
            wire.SetCurrentPlug(this);
            SoundManager.Instance.PlayPanelJack();
        }
    }
}
