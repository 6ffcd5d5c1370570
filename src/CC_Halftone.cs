/*
 * Sets the dot density and picks a shader pass from mode, antialiasing and showOriginal.
 */
using UnityEngine;

[AddComponentMenu("Colorful/Halftone")]
[ExecuteInEditMode]
public class CC_Halftone : CC_Base
{
	public bool showOriginal = false;

	[Range(0.0f, 512.0f)]
	public float density = 64.0f;
	
	public int mode = 1;
	
	public bool antialiasing = true;
	
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Density", density);
		
		// Mode 0 uses passes 0 to 3, mode 1 uses pass 4 or 5 by antialiasing, and other modes stay
		// at 0.
		int pass = 0;
		
		if (mode == 0)
		{
			if (antialiasing && showOriginal)
			{
				pass = 3;
			}
			else if (antialiasing)
			{
				pass = 1;
			}
			else if (showOriginal)
			{
				pass = 2;
			}
		}
		else if (mode == 1)
		{
			pass = (antialiasing) ? 5 : 4;
		}

		Graphics.Blit(source, destination, material, pass);
	}
}
