using UnityEngine;
using System.Collections;

/// <summary>
/// The fire help option that puts out the station fire: it says its menu voice, stops the fire,
/// then goes back.
/// </summary>
public class PhoneMenuFireStation : PhoneMenu {

    private FireController fireController;

    protected override void Init() {
        base.Init();

        fireController = GameObject.FindGameObjectWithTag("FireController").GetComponent<FireController>();
    }

    public override void Play() {
        StartCoroutine(ExtinguishStation());
    }

    IEnumerator ExtinguishStation() {
        SoundManager.Instance.PlayPhoneVO(menuVO);
        yield return StartCoroutine(WaitForVO());
        fireController.StopFire();
        GoToMenu(menuOptionBack);
        yield return null;
    }
}
