using UnityEngine;

/// <summary>
/// A patch wire whose end sits in a plug, or in the player's hand when it has none.
/// </summary>
public class PanelWire : MonoBehaviour {
    private PanelWirePlug currentPlug;

    public PanelWirePlug GetCurrentPlug() {
        return currentPlug;
    }

    public void SetCurrentPlug(PanelWirePlug plug) {
        currentPlug = plug;
        if (plug != null) {
            transform.position = plug.transform.position;
        }
    }
}
