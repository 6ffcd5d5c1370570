/*
 * Reads the panel buttons as a row of pressed or unpressed flags. Once the pattern exactly matches
 * the fixed solution, it turns every button on, makes them unpressable and advances the aim meter
 * by one step.
 */
using UnityEngine;

public class MatrixPuzzleController : MonoBehaviour {
    public PanelButton[] panelButtons;

    private int[] solution;
    private bool puzzleSolved = false;

    void Awake() {
        solution = new int[] { 1, 0, 0, 0, 1, 0, 0, 1, 1 };
    }

	void Start () {
	
	}
	
	void Update () {
        UpdatePanelCheck();
	}

    void UpdatePanelCheck() {
        if (puzzleSolved) {
            return;
        }

        bool isCorrect = true;

        // The loop runs over the buttons, so the solution needs at least as many entries as there
        // are buttons.
        for (int a = 0; a < panelButtons.Length; a++) {
            // Pressed counts as 1 and unpressed as 0. For example, button 0 pressed and button 1
            // unpressed match the first two solution entries, 1 and 0.
            int value = panelButtons[a].IsPressed() ? 1 : 0;
            if (value != solution[a]) {
                isCorrect = false;
            }
        }

        if (isCorrect) {
            puzzleSolved = true;
            SetMatrixSolved();
        }
    }

    void SetMatrixSolved() {
        for (int a = 0; a < panelButtons.Length; a++) {
            panelButtons[a].SetOn();
            panelButtons[a].SetPressable(false);
        }
        AimProgressController.StepComplete();
    }
}
