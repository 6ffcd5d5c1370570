/*
 * Packs center, sharpness and darkness into one vector and runs the shader on every frame, using
 * pass 1 when desaturate is set.
 */
using UnityEngine;

[AddComponentMenu("Colorful/Fast Vignette")]
[ExecuteInEditMode]
public class CC_FastVignette : CC_Base
{
	public bool desaturate = false;
	public Vector2 center = new Vector2(0.5f, 0.5f);

	[Range(-100.0f, 100.0f)]
	public float sharpness = 10.0f;

	[Range(0, 100)]
	public float darkness = 30.0f;


	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// Sharpness 10 becomes 0.1 and darkness 30 becomes 0.6.
		material.SetVector("_Data", new Vector4(center.x, center.y, (sharpness * 0.01f), (darkness * 0.02f)));
		Graphics.Blit(source, destination, material, (desaturate) ? 1 : 0);
	}
}
