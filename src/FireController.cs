/*
 * Shows the fire, fire-extinguish and player-dousing effects, and announces each one through a
 * static FireEvent delegate. StartFire activates the fire object and starts the fire sound.
 * StopFire halts the fire particles, shows the extinguish effect, and after five seconds stops
 * both the fire and extinguish sounds. PlayerExtinguish shows the dousing effect with five seconds
 * of extinguish sound. LaunchController listens for FireStopped.
 */
using UnityEngine;
using System.Collections;

public class FireController : MonoBehaviour {

    public static FireEvent FireStarted;
    public static FireEvent FireStopped;
    public static FireEvent PlayerDoused;

    public GameObject fire;
    public GameObject fireExtinguish;
    public GameObject playerExtinguish;

    /// <summary>
    /// Set by StartFire and never cleared in this class; read through IsFireStarted.
    /// </summary>
    private bool fireStarted = false;

    void Start () {
	
	}
	
	void Update () {
	
	}

    public void StartFire() {
        fireStarted = true;
        fire.SetActive(true);
        // A delegate with no subscribers is null, hence the check before each invoke.
        if (FireStarted != null) {
            FireStarted();
        }

        SoundManager.Instance.PlayFireSound();
    }

    public void StopFire() {
        // Only the particle system is stopped; the fire object itself stays active.
        fire.GetComponent<ParticleSystem>().Stop();
        fireExtinguish.SetActive(true);

        if (FireStopped != null) {
            FireStopped();
        }

        StartCoroutine(PlayExtinguishSoundEndFire());
    }

    public void PlayerExtinguish() {
        playerExtinguish.SetActive(true);

        if (PlayerDoused != null) {
            PlayerDoused();
        }

        StartCoroutine(PlayExtinguishSound());
    }

    public bool IsFireStarted() {
        return fireStarted;
    }

    IEnumerator PlayExtinguishSound() {
        SoundManager.Instance.PlayExtinguishSound();
        yield return new WaitForSeconds(5.0f);
        SoundManager.Instance.StopExtinguishSound();
    }

    IEnumerator PlayExtinguishSoundEndFire() {
        SoundManager.Instance.PlayExtinguishSound();
        yield return new WaitForSeconds(5.0f);
        // Ending the fire stops the fire sound here, after the extinguish sound has played for its
        // five seconds.
        SoundManager.Instance.StopFireSound();
        SoundManager.Instance.StopExtinguishSound();
    }

    public delegate void FireEvent(); // declare a delegate
}
