/*
 * Blits the camera image through the shader with a ramp texture and amount, copying the frame
 * unchanged when the ramp is missing or amount is zero.
 */
using UnityEngine;

[AddComponentMenu("Colorful/Gradient Ramp")]
[ExecuteInEditMode]
public class CC_GradientRamp : CC_Base
{
	public Texture rampTexture;
	
	[Range(0.0f, 1.0f)]
	public float amount = 1.0f;
	
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{	
		if (rampTexture == null || amount == 0.0)
		{
			Graphics.Blit(source, destination);
			return;
		}
		
		material.SetTexture("_RampTex", rampTexture);
		material.SetFloat("_Amount", amount);
		
		Graphics.Blit(source, destination, material);
	}
}
