/*
 * Each frame until solved, checks that every wire sits in one of the safe plugs. Solving starts
 * the fire through the tagged FireController and turns on the fire help option in the main phone
 * menu.
 */
using UnityEngine;

public class JackPuzzleController : MonoBehaviour {

    public PanelWire[] wires;
    public PanelWirePlug[] safePlugs;
    public PhoneMenuMain phoneMenuMain;

    private bool solved = false;

	void Start () {
	
	}
	
	void Update () {
        UpdateCheckSolution();
    }

    void UpdateCheckSolution() {
        if (solved) {
            return;
        }

        bool isCorrect = true;

        // Each wire is compared against every safe plug, and a single wire on any other plug fails
        // the whole check. With no wires, the check passes on the first frame.
        for (int a = 0; a < wires.Length; a++) {
            bool currentPlugSafe = false;

            for (int b = 0; b < safePlugs.Length; b++) {
                if (wires[a].GetCurrentPlug() == safePlugs[b]) {
                    currentPlugSafe = true;
                }
            }

            if (!currentPlugSafe) {
                isCorrect = false;
            }
        }

        if (isCorrect) {
            SolvePuzzle();
        }
    }

    void SolvePuzzle() {
        Debug.Log("Jack Puzzle Solved!");
        // solved is set before the fire starts, so SolvePuzzle runs once.
        solved = true;
        StartFire();
    }

    void StartFire() {
        FireController fireController = GameObject.FindGameObjectWithTag("FireController").GetComponent<FireController>();
        fireController.StartFire();

        phoneMenuMain.ActivateFireMenuHelp();
    }
}
