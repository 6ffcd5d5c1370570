/*
 * Sets the frame rate and cursor, toggles the debug UI and the configured start objects, then
 * starts the intro. When intro is false, the intro starts at once with the eyelids hidden; when
 * intro is true, Update waits for any key.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public bool debug = false;
    public bool intro = false;
    public Intro introScene;

    public GameObject[] onStartObjects;
    public GameObject[] offStartObjects;

    private bool introStarted = false;

	void Start () {
        Application.targetFrameRate = 60;
        Cursor.visible = true;

        if (debug) {
            UIManager.Instance.debugUI.SetActive(true);
        } else {
            UIManager.Instance.debugUI.SetActive(false);
        }

        // On-objects are enabled before off-objects are disabled, so an object listed in both
        // lists ends up inactive.
        foreach (GameObject o in onStartObjects) {
            o.SetActive(true);
        }

        foreach (GameObject o in offStartObjects) {
            o.SetActive(false);
        }

        if (!intro) {
            UIManager.Instance.eyelids.SetActive(false);
            introScene.StartIntro();
            introStarted = true;
        }
	}
	
	void Update () {
        UpdateIntro();
	}

    void UpdateIntro() {
        // introStarted keeps StartIntro from running again on later key presses.
        if (!introStarted) {
            if (Input.anyKey) {
                introScene.StartIntro();
                introStarted = true;
            }
        }
    }
}
