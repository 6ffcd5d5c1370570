/*
 * Runs the opening. StartIntro plays the eyelid open tweens and rings the phone 0.1 s later. When
 * PhoneController reports the pickup, a message is shown and the intro voice-over plays; once the
 * clip's length has passed, the main monitor appears and the dial tone starts. skipIntro skips the
 * voice-over and its wait.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
    public AudioClip introVO;

    public GameObject eyelidTop;
    public GameObject eyelidBottom;

    public bool skipIntro = false;

    private PhoneController phoneController;

	void Start () {
        // Needs an object tagged PhoneController in the scene; CO_Intro uses this reference 0.1 s
        // after StartIntro.
        phoneController = GameObject.FindWithTag("PhoneController").GetComponent<PhoneController>();

        PhoneController.RingPickup += HandleRingPickup;
    }

    public void StartIntro() {
        // An eyelid that is inactive, as GameController leaves them when skipping the wait, has no
        // tween played.
        if (eyelidTop.activeInHierarchy) {
            iTweenEvent.GetEvent(eyelidTop, "open").Play();
        }

        if (eyelidBottom.activeInHierarchy) {
            iTweenEvent.GetEvent(eyelidBottom, "open").Play();
        }

        StartCoroutine(CO_Intro());
    }

    IEnumerator CO_Intro() {
        yield return new WaitForSeconds(0.1f);
        phoneController.RingPhone();
    }
	
	void Update () {
	    
	}

    void HandleRingPickup() {
        UIManager.Instance.ShowMessage("DO YOUR JOB");

        if (!skipIntro) {
            SoundManager.Instance.PlayPhoneVO(introVO);
            // Waits for the clip's own length in seconds, so the monitor appears as the voice-over
            // ends.
            StartCoroutine(CO_EndOfVO(introVO.length));
        } else {
            UIManager.Instance.mainMonitor.Show();
            phoneController.StartDialTone();
        }
        
    }

    IEnumerator CO_EndOfVO(float wait) {
        yield return new WaitForSeconds(wait);

        UIManager.Instance.mainMonitor.Show();
        phoneController.StartDialTone();
    }

    void OnDestroy() {
        PhoneController.RingPickup -= HandleRingPickup;
    }   
}
