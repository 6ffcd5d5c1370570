using UnityEngine;
using System.Collections;

/// <summary>
/// A key on the phone. A press plays the key's tone and raises Pressed with its number; the key
/// stays pressing for a short time.
/// </summary>
public class PhoneKey : MonoBehaviour {
    private const float PRESS_TIME = 0.05f;

    public delegate void PhoneKeyEvent(int keyValue); // declare a delegate
    public static event PhoneKeyEvent Pressed;

    public int number;

    private bool pressing = false;

    public void Press() {
        SoundManager.Instance.PlayPhoneSFX(number);
        StartCoroutine(CO_Press());

        if (Pressed != null) {
            Pressed(number);
        }
    }

    public bool IsPressing() {
        return pressing;
    }

    IEnumerator CO_Press() {
        pressing = true;
        yield return new WaitForSeconds(PRESS_TIME);
        pressing = false;
    }
}
