/*
 * Watches the touch panel's X and Y values. When both equal the target pair, it disables touch,
 * advances the arm meter, changes the lock label's text, stops its flashing and swaps its
 * material, then lights the LED.
 */
using UnityEngine;

public class XYPuzzleController : MonoBehaviour {

    public PanelTouch panelTouch;
    public PanelLED led;
    public TextMesh lockMessageLabel;
    public Material confirmLabelMaterial;

    private int[] solution = new int[]{29, 14};
    private bool puzzleSolved = false;

    void Start() {
        
    }

    void Update() {
        UpdateCheckSolution();
    }

    void UpdateCheckSolution() {
        if (puzzleSolved) {
            return;
        }

        // Both coordinates must match on the same frame: solution[0] is compared with X and
        // solution[1] with Y.
        if (solution[0] == panelTouch.valueX) {
            if (solution[1] == panelTouch.valueY) {
                PuzzleSolved();
            }
        }
    }

    void PuzzleSolved() {
        // puzzleSolved is set first, so the solution check returns early on every later frame.
        puzzleSolved = true;
        panelTouch.SetTouchable(false);
        ArmProgressController.StepComplete();
        lockMessageLabel.text = "LOCK ACQUIRED";
        lockMessageLabel.GetComponent<FlashingMessage>().flashing = false;
        lockMessageLabel.GetComponent<Renderer>().material = confirmLabelMaterial;
        led.SetOn(true);
    }
}
