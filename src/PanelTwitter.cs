using UnityEngine;

/// <summary>
/// A panel link that opens its address.
/// </summary>
public class PanelTwitter : MonoBehaviour {
    public string url;

    public void Press() {
        Application.OpenURL(url);
    }
}
