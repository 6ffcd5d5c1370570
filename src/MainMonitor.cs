using UnityEngine;

/// <summary>
/// The station's main monitor, which drops into view when shown.
/// </summary>
public class MainMonitor : MonoBehaviour {

    public void Show() {
        iTweenEvent.GetEvent(gameObject, "show").Play();
        SoundManager.Instance.PlayMonitorDrop();
    }
}
