/*
 * Persistent sound singleton reached through Instance, with one audio source per channel such as
 * phone, voice, music, panel, station, intercom, gun, fire and extinguisher. Play methods set a
 * clip on one source and start it, so a new clip on a shared source replaces the one playing. The
 * phone ring reschedules itself each time its clip ends and lights the phone controller, until
 * StopPhoneRing cancels it.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first copy to wake; later copies destroy themselves.
	/// </summary>
	public static SoundManager Instance { get; private set; }

	public AudioSource phoneSource;
	public AudioSource phoneVO;
	public AudioSource stationSFX;
	public AudioSource panelSFX;
	public AudioSource intercomVO;
	public AudioSource phoneMusic;
	public AudioSource gunSource;
	public AudioSource fireSource;
	public AudioSource extinguisherSource;

	public AudioClip[] phoneNumbers;
	public AudioClip dialTone;
	public AudioClip phoneRing;
	public AudioClip phoneRingingTone;

	public AudioClip panelButtonOn;
	public AudioClip panelButtonOff;
	public AudioClip panelLever;
	public AudioClip panelWheel;
	public AudioClip panelJack;
	public AudioClip panelTouch;

	public AudioClip gunAim;
	public AudioClip gunArm;
	public AudioClip gunLaunch;

	public AudioClip monitorDrop;

	public AudioClip[] phoneVONumbers;
	public AudioClip phoneVOPress;
	public AudioClip phoneVOBack;
	public AudioClip phoneVORepeat;
	public AudioClip phoneVOHoldMusic;

	public AudioClip fireLoop;
	public AudioClip fireExtinguishLoop;

	public AudioClip confirmSound;

	/// <summary>
	/// The pending ring-repeat coroutine, kept so StopPhoneRing can cancel the one started last.
	/// </summary>
	private IEnumerator loopingPhoneRing;
	private PhoneController phoneController;

	void Start()
	{
		// Needs an object tagged PhoneController in the first scene, or this lookup fails.
		phoneController = GameObject.FindWithTag("PhoneController").GetComponent<PhoneController>();
	}

	void Update()
	{

	}

	// ======================= PHONE STUFF ================

	public void PlayPhoneSFX(int number)
	{
		// number indexes phoneNumbers directly, so it must be within the array.
		phoneSource.clip = phoneNumbers[number];
		phoneSource.Play();
	}

	public void PlayPhoneRing()
	{
		phoneSource.clip = phoneRing;
		phoneSource.Play();

		// This singleton outlives a scene reload, which destroys the cached controller: find the new one.
		if (phoneController == null)
		{
			phoneController = GameObject.FindWithTag("PhoneController").GetComponent<PhoneController>();
		}
		phoneController.RingLight();

		// Schedules the next ring one clip length ahead; each ring starts another, so ringing
		// repeats until StopPhoneRing.
		loopingPhoneRing = CO_PlayPhoneRingLoop(phoneSource.clip.length);
		StartCoroutine(loopingPhoneRing);
	}

	// ======================== INTERCOM STUFF ====================

	public void PlayIntercomVO(AudioClip clip)
	{
		intercomVO.clip = clip;
		intercomVO.Play();
	}

	public void PlayIntercomConfirm()
	{
		intercomVO.clip = confirmSound;
		intercomVO.Play();
	}

	public void PlayPhoneRingingTone()
	{
		// Loops until a stop call; StopDialTone also clears the loop flag.
		phoneVO.loop = true;
		phoneVO.clip = phoneRingingTone;
		phoneVO.Play();
	}

	public void PlayDialTone()
	{
		phoneVO.clip = dialTone;
		phoneVO.loop = true;
		phoneVO.Play();
	}

	public void StopDialTone()
	{
		// Clearing loop matters because PlayPhoneVO leaves the flag as it finds it.
		phoneVO.loop = false;
		phoneVO.Stop();
	}

	IEnumerator CO_PlayPhoneRingLoop(float wait)
	{
		yield return new WaitForSeconds(wait);
		PlayPhoneRing();
	}

	public void StopPhoneRing()
	{
		// Cancels the scheduled repeat before silencing the current ring, so no new ring starts.
		StopCoroutine(loopingPhoneRing);
		phoneSource.Stop();
	}

	public void PlayPhoneVO(AudioClip clip)
	{
		// Shares phoneVO with the dial and ringing tones, so any voice line replaces them.
		phoneVO.clip = clip;
		phoneVO.Play();
	}

	public void PlayPhoneVORepeat()
	{
		PlayPhoneVO(phoneVORepeat);
	}

	public void PlayPhoneVOBack()
	{
		PlayPhoneVO(phoneVOBack);
	}

	public void StopPhoneVO()
	{
		phoneVO.Stop();
	}

	public void PlayPhoneMusic()
	{
		// On its own source, so voice prompts on phoneVO don't interrupt it.
		phoneMusic.loop = true;
		phoneMusic.clip = phoneVOHoldMusic;
		phoneMusic.Play();
	}

	public void StopPhoneMusic()
	{
		phoneMusic.Stop();
	}

	public void PausePhoneMusic()
	{
		phoneMusic.Pause();
	}

	public void PlayFireSound()
	{
		fireSource.clip = fireLoop;
		fireSource.loop = true;
		fireSource.Play();
	}

	public void PlayExtinguishSound()
	{
		extinguisherSource.clip = fireExtinguishLoop;
		extinguisherSource.loop = true;
		extinguisherSource.Play();
	}

	public void StopFireSound()
	{
		fireSource.Stop();
	}

	public void StopExtinguishSound()
	{
		extinguisherSource.Stop();
	}

	public void StopStationSound()
	{
		stationSFX.Stop();
	}

	// ====================== CONSOLE STUFF ================

	public void PlayMonitorDrop()
	{
		stationSFX.clip = monitorDrop;
		stationSFX.loop = false;
		stationSFX.Play();
	}

	public void PlayPhoneVONumber(int value)
	{
		PlayPhoneVO(phoneVONumbers[value]);
	}

	public void PlayPhoneVOPress()
	{
		PlayPhoneVO(phoneVOPress);
	}

	public void PlayPanelButtonOn()
	{
		panelSFX.clip = panelButtonOn;
		panelSFX.Play();
	}

	public void PlayPanelButtonOff()
	{
		panelSFX.clip = panelButtonOff;
		panelSFX.Play();
	}

	public void PlayPanelLever()
	{
		panelSFX.clip = panelLever;
		panelSFX.Play();
	}

	public void PlayPanelWheel()
	{
		panelSFX.clip = panelWheel;
		panelSFX.Play();
	}

	public void PlayPanelJack()
	{
		panelSFX.clip = panelJack;
		panelSFX.Play();
	}

	public void PlayPanelTouch()
	{
		panelSFX.clip = panelTouch;
		// Loops while touched; StopPanelTouch clears loop so later panel clicks on this source
		// play once.
		panelSFX.loop = true;
		panelSFX.Play();
	}

	public void StopPanelTouch()
	{
		panelSFX.loop = false;
		panelSFX.Stop();
	}

	public void PlayGunAim()
	{
		// All three gun clips share gunSource, so each cuts off the one before.
		gunSource.clip = gunAim;
        gunSource.Play();
	}

	public void PlayGunArm()
	{
		gunSource.clip = gunArm;
        gunSource.Play();
	}

	public void PlayGunLaunch()
	{
		gunSource.clip = gunLaunch;
        gunSource.Play();
	}

	// ==================== DEFAULT STUF ======================

	void Awake()
	{
		AwakeInstance();
	}

	void AwakeInstance()
	{
		// If there is an instance, and it's not me, delete myself.
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
			// Survives scene loads, so copies in later scenes meet this Instance and destroy
			// themselves.
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
