using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A voice menu of the hotline. Playing it reads the menu, then each option with "press" and its
/// number, then repeat and back; keys 1 to n open an option, 0 goes back and 9 repeats.
/// </summary>
public class PhoneMenu : MonoBehaviour {
    public AudioClip menuVO;
    public List<PhoneMenu> menuOptions = new List<PhoneMenu>();
    public List<AudioClip> menuOptionsVO = new List<AudioClip>();
    public PhoneMenu menuOptionBack;

    void Start() {
        Init();
    }

    protected virtual void Init() {

    }

    public virtual void Play() {
        PhoneKey.Pressed += OnKeyPress;
        StartCoroutine(ReadMenu());
    }

    /// <summary>
    /// Each clip starts once the one before has ended.
    /// </summary>
    IEnumerator ReadMenu() {
        SoundManager.Instance.PlayPhoneVO(menuVO);
        yield return StartCoroutine(WaitForVO());

        for (int i = 0; i < menuOptions.Count; i++) {
            SoundManager.Instance.PlayPhoneVO(menuOptionsVO[i]);
            yield return StartCoroutine(WaitForVO());
            SoundManager.Instance.PlayPhoneVOPress();
            yield return StartCoroutine(WaitForVO());
            SoundManager.Instance.PlayPhoneVONumber(i + 1);
            yield return StartCoroutine(WaitForVO());
        }

        SoundManager.Instance.PlayPhoneVORepeat();
        yield return StartCoroutine(WaitForVO());

        if (menuOptionBack != null) {
            SoundManager.Instance.PlayPhoneVOBack();
            yield return StartCoroutine(WaitForVO());
        }
    }

    protected IEnumerator WaitForVO() {
        while (SoundManager.Instance.phoneVO.isPlaying) {
            yield return null;
        }
    }

    protected virtual void OnKeyPress(int keyValue) {
        if (keyValue == 0) {
            if (menuOptionBack != null) {
                GoToMenu(menuOptionBack);
            }
        } else if (keyValue == 9) {
            GoToMenu(this);
        } else if (keyValue <= menuOptions.Count) {
            GoToMenu(menuOptions[keyValue - 1]);
        }
    }

    protected void GoToMenu(PhoneMenu menu) {
        Cleanup();
        menu.Play();
    }

    protected virtual void Cleanup() {
        PhoneKey.Pressed -= OnKeyPress;
        StopAllCoroutines();
        SoundManager.Instance.StopPhoneVO();
    }

    void OnDestroy() {
        PhoneKey.Pressed -= OnKeyPress;
    }
}
