/*
 * Each frame, checks whether every dial's number matches the fixed solution at the same index. On
 * the first full match it locks the dials, adds one aim step and lights the LED.
 */
using UnityEngine;

public class ComboPuzzleController : MonoBehaviour {
    public PanelDial[] dials;
    public PanelLED led;

    private int[] solution;
    private bool puzzleSolved = false;

    void Awake() {
        solution = new int[] { 7, 6, 3, 6 };
    }

	void Start () {
	
	}

    void Update() {
        UpdateCheckDials();
    }

    void UpdateCheckDials() {
        if (puzzleSolved) {
            return;
        }

        bool isCorrect = true;

        // The loop runs over the dials, so the solution needs at least as many entries as there
        // are dials. A single mismatch fails the frame.
        for (int i = 0; i < dials.Length; i++) {
            int value = dials[i].number;
            if (value != solution[i]) {
                isCorrect = false;
            }
        }

        if (isCorrect) {
            puzzleSolved = true;
            SetComboSolved();
        }
    }

    void SetComboSolved() {
        for (int i = 0; i < dials.Length; i++) {
            dials[i].SetSpinnable(false);
        }

        // Requires an AimProgressController to have subscribed already; this advances its meter by
        // one step.
        AimProgressController.StepComplete();
        led.SetOn(true);
    }
}
