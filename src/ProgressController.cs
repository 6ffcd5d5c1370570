/*
 * Base class for the stage progress controllers. Each step reported through a subclass's static
 * delegate fills one meter segment. When the meter is full, the LED lights and the completion
 * voice-over plays half a second later.
 */
using UnityEngine;
using System.Collections;

public class ProgressController : MonoBehaviour {

    public ProgressMeter meter;
    public PanelLED led;
    public AudioClip completeVO;

    /// <summary>
    /// Subclasses set this in Update so their one-time launch action runs only once.
    /// </summary>
    protected bool complete;

	void Start () {
	
	}
	
	void Update () {
	}

    protected void HandleStepComplete() {
        meter.CompleteStep();
        if (meter.IsComplete()) {
            StartCoroutine(PlayCompleteMessage());
            led.SetOn(true);
        } 
    }

    IEnumerator PlayCompleteMessage() {
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayIntercomVO(completeVO);
        yield return null;
    }

    void OnDestroy() {

    }
}
