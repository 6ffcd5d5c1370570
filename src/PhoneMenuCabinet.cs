/*
 * Phone menu whose Play runs the base behavior and then opens the panel door through the
 * PanelController found by its tag.
 */
using UnityEngine;

public class PhoneMenuCabinet : PhoneMenu {

    protected override void Init() {
        base.Init();
    }

    void Update() {

    }

    public override void Play() {
        base.Play();
        PanelController panelController = GameObject.FindGameObjectWithTag("PanelController").GetComponent<PanelController>();
        panelController.OpenPanelDoor();
    }

    protected override void OnKeyPress(int keyValue) {
        base.OnKeyPress(keyValue);
    }
}
