// Plain stand-in for the iTween event component, not the real asset: a named tween that, when played,
// moves its object at once to an optional local position and sends its optional start message.
using System;
using UnityEngine;

public class iTweenEvent : MonoBehaviour {
    public string tweenName;
    public Vector3? position;
    public GameObject startMessageTarget;
    public string startMessage;

    /// <summary>
    /// The event of that name on the object, or null.
    /// </summary>
    public static iTweenEvent GetEvent(GameObject obj, string name) {
        foreach (Component c in obj.components) {
            if (c is iTweenEvent tween && tween.tweenName == name) {
                return tween;
            }
        }
        return null;
    }

    public void Play() {
        Console.WriteLine("tween: " + name + " " + tweenName + " plays");
        if (position.HasValue) {
            transform.localPosition = position.Value;
        }
        if (startMessageTarget != null) {
            startMessageTarget.SendMessage(startMessage);
        }
    }

    public void Stop() {
        Console.WriteLine("tween: " + name + " " + tweenName + " stops");
    }
}
