using UnityEngine;

/// <summary>
/// Blinks its renderer while flashing is set; once cleared, the message stays lit.
/// </summary>
public class FlashingMessage : MonoBehaviour {
    private const float FLASH_TIME = 0.5f;

    public bool flashing = true;

    private float flashTimer = 0.0f;

    void Update() {
        Renderer messageRenderer = GetComponent<Renderer>();
        if (!flashing) {
            messageRenderer.enabled = true;
            return;
        }

        flashTimer += Time.deltaTime;
        if (flashTimer >= FLASH_TIME) {
            flashTimer = 0.0f;
            messageRenderer.enabled = !messageRenderer.enabled;
        }
    }
}
