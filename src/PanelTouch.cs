using UnityEngine;

/// <summary>
/// An X/Y pad: a touch maps the point across the pad onto 0..maxX and 0..maxY and shows the values
/// on the readout.
/// </summary>
public class PanelTouch : MonoBehaviour {
    public int maxX;
    public int maxY;
    public int valueX;
    public int valueY;
    public TextMesh readout;

    private bool touchable = true;

    public void Press(Vector3 point) {
        if (!touchable) {
            return;
        }

        Bounds bounds = GetComponent<Collider>().bounds;
        valueX = Mathf.RoundToInt((point.x - bounds.min.x) / bounds.size.x * maxX);
        valueY = Mathf.RoundToInt((point.y - bounds.min.y) / bounds.size.y * maxY);
        readout.text = "X " + valueX + " Y " + valueY;
    }

    public void SetTouchable(bool value) {
        touchable = value;
    }
}
