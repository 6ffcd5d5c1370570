/*
 * Shared base for camera image effects: it switches the component off when effects or its shader
 * are unsupported, and lends subclasses one lazily built material.
 */
using UnityEngine;

[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class CC_Base : MonoBehaviour
{
	public Shader shader;

	protected Material _material;

	public static bool IsLinear
	{
		get { return QualitySettings.activeColorSpace == ColorSpace.Linear; }
	}

	protected virtual void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}

		if (!shader || !shader.isSupported)
			enabled = false;
	}

	protected Material material
	{
		get
		{
			// Built on first use, and hidden from the scene and from saving.
			if (_material == null)
			{
				_material = new Material(shader);
				_material.hideFlags = HideFlags.HideAndDontSave;
			}

			return _material;
		}
	}

	protected virtual void OnDisable()
	{
		if (_material)
		{
			DestroyImmediate(_material);
		}
	}
}
