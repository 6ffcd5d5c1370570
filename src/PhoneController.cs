/*
 * Runs the desk phone. It rings the phone for the intro, shows or hides it on clicks, records
 * dialed keys while a dial tone plays, and starts the hotline call once the recent keys match the
 * goal sequence. A successful call plays a ringing tone and then the main phone menu. State flags
 * decide which per-frame steps act: opening the phone ends the ringing and raises RingPickup, and
 * after the intro, opening and closing the phone start and stop the dial tone. EndSequence plays
 * the end tween and halts all per-frame updates.
 */
using UnityEngine;
using System.Collections;

public class PhoneController : MonoBehaviour {
    /// <summary>
    /// After RingLight, intensity falls by 0.2 per frame from 8 down to a floor of 1, which takes
    /// about 35 frames.
    /// </summary>
    private const float RING_LIGHT_MAX = 8.0f;
    private const float RING_LIGHT_MIN = 1.0f;
    private const float RING_LIGHT_SPEED = 0.2f;

    public delegate void PhoneRingPickup(); // declare a delegate
    public static PhoneRingPickup RingPickup;

    public GameObject phoneRoot;
    public Light ringLight;
    public PhoneMenu menuMain;

    private int[] goalNumbers;
    private int[] dialedNumbers;
    /// <summary>
    /// Counts the filled buffer entries. Once it reaches the buffer length it stops, and new digits
    /// shift the buffer instead.
    /// </summary>
    private int dialedNumbersIndex = 0;

    private bool dialTone = false;
    private bool phoneRinging = false;
    private bool onCall = false;
    private bool phoneOpen = false;
    private bool endSequence = false;
    /// <summary>
    /// Set by StartDialTone; until then, UpdateDialTone leaves the tone alone.
    /// </summary>
    private bool introDone = false;

    void Start () {
        goalNumbers = new int[] { 8, 2, 5, 4, 2, 3, 5 };
        dialedNumbers = new int[goalNumbers.Length];
        ringLight.intensity = 0.0f;

        PhoneKey.Pressed += HandlePhoneKeyPress;
    }
	
	void Update () {
        if (endSequence) {
            return;
        }

        UpdatePhoneRing();
        UpdateDial();
        UpdatePhoneClick();
        UpdateRingLightIntensity();
        UpdateDialTone();
	}

    public void EndSequence() {
        iTweenEvent.GetEvent(phoneRoot, "end").Play();
        endSequence = true;
    }

    public void RingPhone() {
        phoneRinging = true;
        SoundManager.Instance.PlayPhoneRing();
        iTweenEvent.GetEvent(phoneRoot, "ring").Play();
        ringLight.gameObject.SetActive(true);
    }

    public void RingLight() {
        ringLight.intensity = RING_LIGHT_MAX;
    }

    void UpdateRingLightIntensity() {
        ringLight.intensity -= RING_LIGHT_SPEED;

        if (ringLight.intensity < RING_LIGHT_MIN) {
            ringLight.intensity = RING_LIGHT_MIN;
        }
    }

    void UpdatePhoneRing() {
        // Ringing ends when the phone is opened by a click, not by any key.
        if (phoneRinging == true) {
            if (phoneOpen == true) {
                phoneRinging = false;
                iTweenEvent.GetEvent(phoneRoot, "ring").Stop();
                SoundManager.Instance.StopPhoneRing();
                ringLight.gameObject.SetActive(false);
                // Invoked without a null check, so a listener such as Intro must be attached by
                // the time the ringing phone is opened.
                RingPickup();
            }
        }
    }

    void HandlePhoneKeyPress(int keyValue) {
        
    }

    public void StartDialTone() {
        introDone = true;
        SoundManager.Instance.PlayDialTone();
        dialTone = true;
    }

    public void StopDialTone() {
        SoundManager.Instance.StopDialTone();
        dialTone = false;
    }

    void UpdateDial() {
        if (!onCall) {
            if (dialTone == true) {
                for (int i = 0; i < dialedNumbers.Length; i++) {
                    // Compares the whole buffer with the goal every frame. Unfilled slots still
                    // hold 0, so a partial entry matches only if the goal's remaining digits are
                    // 0.
                    if (dialedNumbers[i] != goalNumbers[i]) {
                        return;
                    }
                }

                // The coroutine sets onCall before its first yield, which happens within this
                // call, so later frames do not start a second call.
                StartCoroutine(CallHotline());
            }
        }
    }

    /// <summary>
    /// Stops the tone, waits 0.4 s, plays the ringing tone, waits 5 s, then plays the main menu.
    /// onCall is never cleared in this class, so dialing stays off after one call.
    /// </summary>
    IEnumerator CallHotline() {
        onCall = true;
        StopDialTone();
        yield return new WaitForSeconds(0.4f);
        SoundManager.Instance.PlayPhoneRingingTone();
        yield return new WaitForSeconds(5.0f);
        StopDialTone();
        menuMain.Play();
        yield return null;
    }

    void UpdatePhoneClick() {
        // A click on the phone body or a key shows a closed phone. When the phone is open, key
        // clicks press keys. A click anywhere else, including empty space, hides the phone.
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                if (hit.collider.tag == "Phone" || hit.collider.tag == "PhoneKey") {
                    if (phoneOpen == true) {
                        if (hit.collider.tag == "PhoneKey") {
                            PhoneKey key = hit.collider.gameObject.GetComponent<PhoneKey>();

                            // A key still in its press animation ignores further clicks.
                            if (!key.IsPressing()) {
                                KeyHit(key);
                            }
                        }
                    } else {
                        iTweenEvent.GetEvent(phoneRoot, "show").Play();
                        phoneOpen = true;
                    }

                    return;
                }
            }

            iTweenEvent.GetEvent(phoneRoot, "hide").Play();
            phoneOpen = false;
        }   
    }

    void KeyHit(PhoneKey key) {
        // The key animates even during a call; only dialing is skipped.
        key.Press();

        if (!onCall) {
            DialNumber(key);
        }
    }

    /// <summary>
    /// Digits are stored only while the dial tone plays.
    /// </summary>
    void DialNumber(PhoneKey key) {
        
        if (!onCall) {
            if (dialTone) {
                if (dialedNumbersIndex < dialedNumbers.Length) {
                    dialedNumbers[dialedNumbersIndex] = key.number;
                    dialedNumbersIndex++;
                } else {
                    // FIFO
                    for (int i = 0; i < dialedNumbers.Length - 1; i++) {
                        // With the buffer full, a new digit shifts every entry one place left,
                        // dropping the oldest, and is written last. The buffer therefore always
                        // holds the latest digits: after eight presses, entries 0 to 6 are presses
                        // 2 to 8.
                        dialedNumbers[i] = dialedNumbers[i + 1];
                    }
                    dialedNumbers[dialedNumbers.Length - 1] = key.number;
                }
            }
        }
    }

    /// <summary>
    /// After the intro, the dial tone follows the phone's open state whenever no call is active.
    /// </summary>
    void UpdateDialTone() {
        if (introDone) {
            if (!onCall) {
                if (phoneOpen) {
                    if (!dialTone) {
                        StartDialTone();
                    }
                } else {
                    if (dialTone) {
                        StopDialTone();
                    }
                }
            }
        }
    }

    void OnDestroy() {
        PhoneKey.Pressed -= HandlePhoneKeyPress;
    }
}
