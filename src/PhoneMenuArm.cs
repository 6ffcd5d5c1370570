/*
 * Arm phone menu that adds nothing of its own: Init, Play and key handling all defer to the
 * PhoneMenu base.
 */
using UnityEngine;

public class PhoneMenuArm : PhoneMenu {

    protected override void Init() {
        base.Init();
    }

    void Update() {

    }

    public override void Play() {
        base.Play();
    }

    protected override void OnKeyPress(int keyValue) {
        base.OnKeyPress(keyValue);
    }
}
