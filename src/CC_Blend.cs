/*
 * Blends an overlay texture onto the camera image using the shader pass chosen by mode.
 */
using UnityEngine;

[AddComponentMenu("Colorful/Blend")]
[ExecuteInEditMode]
public class CC_Blend : CC_Base
{
	public Texture texture;
	public int mode;

	[Range(0.0f, 1.0f)]
	public float amount = 1.0f;

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// With no texture or a zero amount, the frame is copied unchanged.
		if (texture == null || amount == 0.0)
		{
			Graphics.Blit(source, destination);
			return;
		}

		material.SetTexture("_OverlayTex", texture);
		material.SetFloat("_Amount", amount);

		Graphics.Blit(source, destination, material, mode);
	}
}
