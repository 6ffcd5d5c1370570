/*
 * Phone menu that douses the player. Play skips the base Play and runs a sequence: the start
 * voice-over, the player extinguish effect, a four-second pause, the end voice-over, and a return
 * to the back menu option.
 */
using UnityEngine;
using System.Collections;

public class PhoneMenuFireBody : PhoneMenu {

    public AudioClip dousingStartVO;
    public AudioClip dousingEndVO;

    private FireController fireController;

    protected override void Init() {
        base.Init();

        // Play's sequence relies on the FireController reference set here, so Init must run before
        // Play.
        fireController = GameObject.FindGameObjectWithTag("FireController").GetComponent<FireController>();
    }

    void Update() {

    }

    public override void Play() {
        StartCoroutine(DousePlayer());
    }

    IEnumerator DousePlayer() {
        SoundManager.Instance.PlayPhoneVO(dousingStartVO);
        // Yielding the nested coroutine pauses this sequence until the base WaitForVO finishes.
        yield return StartCoroutine(WaitForVO());
        fireController.PlayerExtinguish();
        yield return new WaitForSeconds(4.0f);
        SoundManager.Instance.PlayPhoneVO(dousingEndVO);
        yield return StartCoroutine(WaitForVO());
        GoToMenu(menuOptionBack);
        yield return null;     
    }

    protected override void OnKeyPress(int keyValue) {
        base.OnKeyPress(keyValue);
    }

    protected override void Cleanup() {
        base.Cleanup();
    }
    
}
