/*
 * Drives the three launch stages. StartAim and StartArm are called by the aim and arm progress
 * controllers, and StartLaunch by the launch button. The button becomes usable only after
 * FireController reports the fire stopped, an eight-second delay passes, and both the aim and arm
 * meters are full; the launch meter then fills. Each stage plays sound or effects and raises a
 * static LaunchEvent. The launch tween calls TweenLaunchStart for the explosions, and 2.5 s after
 * StartLaunch the camera and phone switch to their end sequences.
 */
using UnityEngine;
using System.Collections;

public class LaunchController : MonoBehaviour {

    public delegate void LaunchEvent(); // declare a delegate

    public static LaunchEvent AimStarted;
    public static LaunchEvent ArmStarted;
    public static LaunchEvent LaunchStarted;

    public ParticleSystem explosionLeft;
    public ParticleSystem explosionRight;
    public ParticleSystem explosionEarth;
    public GameObject mainGun;
    public GameObject armParticles;

    public PanelButton launchButton;
    public PanelLED launchLED;
    public ProgressMeter aimProgressMeter;
    public ProgressMeter armProgressMeter;
    public ProgressMeter launchProgressMeter;

    private bool launchStarted = false;
    /// <summary>
    /// Once set, canLaunch stays true; it is never reset.
    /// </summary>
    private bool canLaunch = false;
    private bool fireStopped = false;

    private CameraController cameraController;
    private PhoneController phoneController;

	void Start() {
        armParticles.SetActive(false);
        FireController.FireStopped += HandleFireStopped;
        launchButton.SetPressable(false);
    }

    void Update() {
        // The camera and phone controllers are looked up again every frame, so CO_EndSequence uses
        // whichever references were found most recently.
        cameraController = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
        phoneController = GameObject.FindGameObjectWithTag("PhoneController").GetComponent<PhoneController>();

        UpdateCheckCanLaunch();
        UpdateCheckLaunchButton();
	}

    void HandleFireStopped() {
        StartCoroutine(EnableLaunchButton());
    }

    IEnumerator EnableLaunchButton() {
        // The launch stays blocked for eight seconds after the fire stops; the LED lights when the
        // wait ends.
        yield return new WaitForSeconds(8.0f);
        fireStopped = true;
        launchLED.SetOn(true);
        yield return null;
    }

    void UpdateCheckCanLaunch() {
        if (fireStopped) {
            // Checked every frame after the fire is out, so the order in which aim and arm finish
            // does not matter.
            if (aimProgressMeter.IsComplete() && armProgressMeter.IsComplete()) {
                canLaunch = true;
                launchButton.SetPressable(true);
                // Called on each qualifying frame until the meter is full, so a launch meter with
                // N step children fills over N frames.
                if (!launchProgressMeter.IsComplete()) {
                    launchProgressMeter.CompleteStep();
                }
            }
        }
    }

    void UpdateCheckLaunchButton() {
        // launchStarted limits the launch to a single run. Phone voice-over and music are stopped
        // before it begins.
        if (launchStarted) {
            return;
        }

        if (canLaunch) {
            if (launchButton.IsPressed()) {
                launchStarted = true;
                SoundManager.Instance.StopPhoneVO();
                SoundManager.Instance.StopPhoneMusic();
                StartLaunch();
            }
        }
    }

    /// <summary>
    /// Runs aim, arm and launch two seconds apart, without any of the puzzles.
    /// </summary>
    IEnumerator CO_TestSequence() {
        StartAim();
        yield return new WaitForSeconds(2.0f);
        StartArm();
        yield return new WaitForSeconds(2.0f);
        StartLaunch();
    }

    public void StartAim() {
        SoundManager.Instance.PlayGunAim();
        iTweenEvent.GetEvent(mainGun, "aim").Play();
        if (AimStarted != null) {
            AimStarted();
        }
    }

    public void StartArm() {
        SoundManager.Instance.PlayGunArm();
        armParticles.SetActive(true);
        if (ArmStarted != null) {
            ArmStarted();
        }
    }

    public void StartLaunch() {
        // The aim tween is stopped before the launch tween plays on the same gun object.
        iTweenEvent.GetEvent(mainGun, "aim").Stop();
        iTweenEvent.GetEvent(mainGun, "launch").Play();
        StartCoroutine(CO_EndSequence());

        if (LaunchStarted != null) {
            LaunchStarted();
        }
    }

    /// <summary>
    /// Called by the launch tween as its start message.
    /// </summary>
    void TweenLaunchStart() {
        armParticles.SetActive(false);
        explosionLeft.Play();
        explosionRight.Play();
        explosionEarth.Play();
        SoundManager.Instance.PlayGunLaunch();
    }

    IEnumerator CO_EndSequence() {
        // 2.5 s after StartLaunch, the camera and phone move to their end views and the phone
        // music that was stopped at launch plays again.
        yield return new WaitForSeconds(2.5f);
        cameraController.EndSequence();
        phoneController.EndSequence();
        SoundManager.Instance.PlayPhoneMusic();
    }

    void OnDestroy() {
        FireController.FireStopped -= HandleFireStopped;
    }
}
