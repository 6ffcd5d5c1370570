/*
 * Blits the camera image through the shader with an offset and amount, unless amount is zero.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/Double Vision")]
public class CC_DoubleVision : CC_Base
{
	public Vector2 displace = new Vector2(0.7f, 0.0f);
	
	[Range(0.0f, 1.0f)]
	public float amount = 1.0f;

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (amount == 0)
		{
			Graphics.Blit(source, destination);
			return;
		}
			
		// Dividing by screen size turns displace into a screen fraction: x 0.7 on a 1920-wide
		// screen gives about 0.00036.
		material.SetVector("_Displace", new Vector2(displace.x / Screen.width, displace.y / Screen.height));
		material.SetFloat("_Amount", amount);

		Graphics.Blit(source, destination, material);
	}
}
