/*
 * Solved when each lever's on state matches the fixed on/off pattern. Solving locks every lever,
 * gives the arm meter one step and turns on the LED.
 */
using UnityEngine;

public class SwitchPuzzleController : MonoBehaviour {

    public PanelLever[] leverSet;
    public PanelLED led;

    private int[] solution;
    private bool solved = false;

    void Start () {
        solution = new int[] { 0, 0, 1, 1, 0, 1 };
    }

    void Update() {
        UpdateCheckSolution();
    }

    void UpdateCheckSolution() {
        if (solved) {
            return;
        }

        bool isCorrect = true;

        // The loop runs over the solution, so leverSet needs at least six levers. Extra levers are
        // ignored by the check but are still locked when solved.
        for (int i = 0; i < solution.Length; i++) {
            int result = leverSet[i].GetLeverOn() ? 1 : 0;
            if (solution[i] != result) {
                isCorrect = false;
            }
        }

        if (isCorrect) {
            SolvePuzzle();
        }
    }

    void SolvePuzzle() {
        solved = true;
        for (int i = 0; i < leverSet.Length; i++) {
            leverSet[i].SetPressable(false);
        }
        ArmProgressController.StepComplete();
        Debug.Log("Switch Puzzle Complete");
        led.SetOn(true);
    }
}
