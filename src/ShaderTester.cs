/*
 * Drives a set of tunable shader parameters from UI buttons. Each entry holds a fixed list of
 * candidate values and a cursor, and a toggle advances one cursor. SetProperties then pushes every
 * cursor's value onto all listed materials and refreshes the labels. Ramp-type entries pick a
 * texture from shadingRampTextures by cursor position instead of sending a float, and the
 * light-direction entry also yaws the directional light. Start builds the table and applies the
 * defaults, so toggles must not run before it.
 */
using UnityEngine;

public class ShaderTester : MonoBehaviour {

	public Light directionalLight;

	public Material[] modelMaterials;

	public UILabel[] labels;

	public UILabel[] values;

	/// <summary>
	/// Indexed by the cursor of each ramp entry, whose value lists have five items, so it needs at
	/// least five textures.
	/// </summary>
	public Texture[] shadingRampTextures;

	private struct ShaderTesterProperty
	{
		public string labelText;
		public string propertyName;
		public float[] values;
		public int defaultIndex;
		public bool isRampTexture;
		private int currentIndex;

		/// <summary>
		/// Copies newValues into a fresh array, so the caller's array can change later without
		/// affecting this entry; the cursor starts at newDefaultIndex.
		/// </summary>
		public ShaderTesterProperty (string newLabelText, string newPropertyName, float[] newValues, int newDefaultIndex, bool newIsRampTexture)
		{
			labelText = newLabelText;
			propertyName = newPropertyName;
			values = new float[newValues.Length];
			for (int i = 0 ; i < newValues.Length ; ++i)
				values[i] = newValues[i];
			defaultIndex = newDefaultIndex;
			currentIndex = defaultIndex;
			isRampTexture = newIsRampTexture;
		}

		/// <summary>
		/// Wraps to zero past the last value, e.g. with six values index 5 goes to 0.
		/// </summary>
		public void IncrementIndex ()
		{
			currentIndex += 1;
			if (currentIndex >= values.Length)
			{
				currentIndex = 0;
			}
		}

		public int GetIndex ()
		{
			return currentIndex;
		}

		public float GetValue ()
		{
			return values[currentIndex];
		}

		public bool IsRampTexture ()
		{
			return isRampTexture;
		}
	}

	private ShaderTesterProperty[] shaderTesterProperties;

	void Start ()
	{
		// Array order fixes which label and value slot each entry uses, since SetProperties pairs
		// them by index.
		shaderTesterProperties = new ShaderTesterProperty[]
		{
			new ShaderTesterProperty(
				"Diffuse light boost",
				"_DiffuseBoost",
				new float[]{0.0f, 0.15f, 0.3f, 0.5f, 0.65f, 0.8f, 1.0f},
				2,
				false),
			new ShaderTesterProperty(
				"Outline size",
				"_OutlineSize",
				new float[]{0.0f, 1.0f, 2.0f, 3.0f, 4.0f, 5.0f},
				0,
				false),
			new ShaderTesterProperty(
				"Rim width boost",
				"_RimBoost",
				new float[]{0.0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f},
				1,
				false),
			new ShaderTesterProperty(
				"Rim intensity",
				"_RimIntensity",
				new float[]{0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f},
				3,
				false),
			new ShaderTesterProperty(
				"Rim ramp hardness",
				"_RimRampMap",
				new float[]{0.0f, 1.0f, 2.0f, 3.0f, 4.0f},
				3,
				true),
			new ShaderTesterProperty(
				"Edge width boost",
				"_EdgeBoost",
				new float[]{0.0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f},
				2,
				false),
			new ShaderTesterProperty(
				"Edge intensity",
				"_EdgeIntensity",
				new float[]{0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f},
				2,
				false),
			new ShaderTesterProperty(
				"Edge ramp hardness",
				"_EdgeRampMap",
				new float[]{0.0f, 1.0f, 2.0f, 3.0f, 4.0f},
				3,
				true),
			new ShaderTesterProperty(
				"Specular shininess",
				"_Shininess",
				new float[]{1.0f, 3.0f, 5.0f, 10.0f, 20.0f, 30.0f},
				2,
				false),
			new ShaderTesterProperty(
				"Specular strength",
				"_SpecularStrength",
				new float[]{0.0f, 1.0f, 2.0f, 4.0f, 10.0f},
				1,
				false),
			new ShaderTesterProperty(
				"Rim mix ratio",
				"_RimMixRatio",
				new float[]{0.0f, 0.25f, 0.5f, 0.75f, 1.0f},
				2,
				false),
			new ShaderTesterProperty(
				"Bump strength",
				"_Bumpiness",
				new float[]{0.1f, 0.3f, 0.6f, 1.0f, 2.0f},
				3,
				false),
			new ShaderTesterProperty(
				"Light direction",
				"LightDirection",
				new float[]{0.0f, 45.0f, 90.0f, 135.0f, 180.0f, 225.0f, 270.0f, 315.0f},
				3,
				false)
		};

		SetProperties();

		Log.Debug("Directional light rotation = " + directionalLight.transform.localRotation);
		Log.Debug("Directional light forward vector x = " + directionalLight.transform.forward.x);
		Log.Debug("Directional light forward vector y = " + directionalLight.transform.forward.y);
		Log.Debug("Directional light forward vector z = " + directionalLight.transform.forward.z);
		// Reflecting about the up normal flips the Y component, e.g. forward (0, -0.5, 0.87) logs
		// as (0, 0.5, 0.87).
		Vector3 reflected = Vector3.Reflect(Camera.main.transform.forward, Vector3.up);
		Log.Debug("Reflected camera x = " + reflected.x);
		Log.Debug("Reflected camera y = " + reflected.y);
		Log.Debug("Reflected camera z = " + reflected.z);
	}

	/// <summary>
	/// Linear search by property name; an unknown name yields 0, so it would act on the first
	/// entry, the diffuse boost.
	/// </summary>
	private int GetShaderPropertyIndex (string propertyName)
	{
		for (int i = 0 ; i < shaderTesterProperties.Length ; ++i)
		{
			if (shaderTesterProperties[i].propertyName == propertyName)
			{
				return i;
			}
		}
		return 0;
	}

	public void OnToggleDiffuseBoost ()
	{
		OnToggleProperty("_DiffuseBoost");
	}

	public void OnToggleOutlineSize ()
	{
		OnToggleProperty("_OutlineSize");
	}
	
	public void OnToggleRimBoost ()
	{
		OnToggleProperty("_RimBoost");
	}
	
	public void OnToggleRimIntensity ()
	{
		OnToggleProperty("_RimIntensity");
	}

	public void OnToggleRimRampMap ()
	{
		OnToggleProperty("_RimRampMap");
	}

	public void OnToggleEdgeBoost ()
	{
		OnToggleProperty("_EdgeBoost");
	}
	
	public void OnToggleEdgeIntensity ()
	{
		OnToggleProperty("_EdgeIntensity");
	}
	
	public void OnToggleEdgeRampMap ()
	{
		OnToggleProperty("_EdgeRampMap");
	}
	
	public void OnToggleShininess ()
	{
		OnToggleProperty("_Shininess");
	}
	
	public void OnToggleSpecularStrength ()
	{
		OnToggleProperty("_SpecularStrength");
	}
	
	public void OnToggleRimMixRatio ()
	{
		OnToggleProperty("_RimMixRatio");
	}
	
	public void OnToggleBumpiness ()
	{
		OnToggleProperty("_Bumpiness");
	}

	/// <summary>
	/// Advances the cursor and sets the light's Y rotation to the new value while keeping X and Z,
	/// e.g. from the default 135 to 180; it skips SetProperties, so the materials' LightDirection
	/// float keeps its last pushed value until another toggle runs.
	/// </summary>
	public void OnToggleLightDirection ()
	{
		int index = GetShaderPropertyIndex("LightDirection");
		shaderTesterProperties[index].IncrementIndex();
		directionalLight.transform.localRotation = Quaternion.Euler(directionalLight.transform.localEulerAngles.x, shaderTesterProperties[index].GetValue(), directionalLight.transform.localEulerAngles.z);
		// Writes the values slot at this entry's position, the thirteenth, so the values array
		// must reach that length.
		values[index].text = shaderTesterProperties[index].GetValue().ToString();
	}

	public void OnToggleProperty (string propertyName)
	{
		int index = GetShaderPropertyIndex(propertyName);
		shaderTesterProperties[index].IncrementIndex();
		SetProperties();
	}

	private void SetProperties ()
	{
		// The label and value loops stop at the shorter array, so having fewer UI labels than
		// entries is tolerated here.
		for (int i = 0 ; i < Mathf.Min(shaderTesterProperties.Length, labels.Length) ; ++i)
		{
			labels[i].text = shaderTesterProperties[i].labelText;
		}
		for (int i = 0 ; i < Mathf.Min(shaderTesterProperties.Length, values.Length) ; ++i)
		{
			values[i].text = shaderTesterProperties[i].GetValue().ToString();
		}

		// Every entry is applied to every material on each call, not only the one toggled;
		// non-ramp entries, LightDirection included, go through SetFloat.
		for (int i = 0 ; i < shaderTesterProperties.Length ; ++i)
		{
			foreach (var material in modelMaterials)
			{
				if (shaderTesterProperties[i].IsRampTexture())
				{
					material.SetTexture(shaderTesterProperties[i].propertyName, shadingRampTextures[shaderTesterProperties[i].GetIndex()] );
				}
				else
				{
					material.SetFloat(shaderTesterProperties[i].propertyName, shaderTesterProperties[i].GetValue());
				}
			}
		}
	}
}
