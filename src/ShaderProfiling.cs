using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Test scene that measures rendering cost with a configurable number of characters, shader feature
/// keywords, environment variants and vignette modes.
/// </summary>
public class ShaderProfiling : MonoBehaviour
{
	// Camera distance for scripted placement
	public float cameraDistance;

	// Number of characters added and subtracted
	public UILabel numberCharactersAddLabel;
	public UILabel numberCharactersAddValue;
	public UILabel numberCharactersSubLabel;
	public UILabel numberCharactersSubValue;

	// Animation setting
	public UILabel animationActiveLabel;
	public UILabel animationActiveValue;

	// Environment setting
	public UILabel environmentActiveLabel;
	public UILabel environmentActiveValue;
	public Transform environmentRoot;
	public Transform environmentRootSimple;
	public UILabel environmentShaderLabel;
	public UILabel environmentShaderValue;
	private List<Renderer> environmentMeshes;

	// Vignette setting
	public UILabel vignetteActiveLabel;
	public UILabel vignetteActiveValue;

	// Shader setting
	public UILabel[] shaderPropertyLabels;
	public UILabel[] shaderPropertyValues;

	// Character references
	public Transform characterRoot;
	public GameObject characterModelAnimatedPrefab;
	public GameObject characterModelStaticPrefab;

	// Number of characters
	private int[] numberCharacters = new int[] { 0, 1, 2, 3, 5, 7, 10, 15, 20, 30, 50, 75, 100, 150, 200, 300, 500 };
	/// <summary>
	/// Index into numberCharacters, never the count itself; kept in 0..Length-1 by the add and
	/// subtract handlers.
	/// </summary>
	private int numberCharactersIndex = 0;
	/// <summary>
	/// Count of children actually instantiated under characterRoot; the destroy loops rely on it
	/// matching the real child count.
	/// </summary>
	private int numberCurrentCharacters = 0;

	// Current animation state
	private bool animationActive = true;

	// Environment fullness
	private bool environmentFull = true;

	// Environment shader activeness
	private bool environmentShaderActive = true;

	// Vignette setting
	private int vignetteSetting = 0;
	
	// List of shader properties
	private struct ShaderPropertyItem
	{
		public string shaderKeyword;
		public string settingName;
		public float settingValue;
		
		public ShaderPropertyItem(
			string newShaderKeyword,
			string newSettingName,
			float newSettingValue)
		{
			shaderKeyword = newShaderKeyword;
			settingName = newSettingName;
			settingValue = newSettingValue;
		}
	}
	
	// Shader properties
	private struct ShaderProperty
	{
		public string labelText;
		public string propertyName;
		public ShaderPropertyItem[] shaderPropertyItems;
		public int defaultIndex;
		/// <summary>
		/// Mutable state in a struct: it only changes when called through the array element, as in
		/// shaderProperties[0].IncrementIndex(), never through a copy.
		/// </summary>
		private int currentIndex;
		
		public ShaderProperty(
			string newLabelText,
			string newPropertyName,
			ShaderPropertyItem[] newShaderPropertyItems,
			int newDefaultIndex)
		{
			labelText = newLabelText;
			propertyName = newPropertyName;
			shaderPropertyItems = newShaderPropertyItems;
			defaultIndex = newDefaultIndex;
			// Starts at the default, so defaultIndex must be a valid index into
			// newShaderPropertyItems.
			currentIndex = defaultIndex;
		}
		
		public void IncrementIndex()
		{
			// Wraps around, so with three items the index goes 0, 1, 2, 0.
			currentIndex++;
			if (currentIndex >= shaderPropertyItems.Length)
			{
				currentIndex = 0;
			}
		}
		
		public int GetIndex()
		{
			return currentIndex;
		}
		
		public ShaderPropertyItem GetShaderPropertyItem(int propertyItemIndex)
		{
			return shaderPropertyItems[propertyItemIndex];
		}
		
		public ShaderPropertyItem GetCurrentShaderPropertyItem()
		{
			return GetShaderPropertyItem(currentIndex);
		}
	}
	
	// Array of the actual properties, initialized in Start
	private ShaderProperty[] shaderProperties;
	
	void Start()
	{
		// Initialize properties
		shaderProperties = new ShaderProperty[]
		{
			new ShaderProperty(
				"Specularity",
				"_SpecularityType",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_SPECULARITYTYPE_NONE", "None", 0f),
					new ShaderPropertyItem("_SPECULARITYTYPE_CONSTANT", "Constant", 1f),
					new ShaderPropertyItem("_SPECULARITYTYPE_MAP", "Map", 2f)
				},
				2
			),
			new ShaderProperty(
				"Bump map",
				"_BumpMapEnable",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_BUMPMAP_OFF", "Off", 0f),
					new ShaderPropertyItem("_BUMPMAP_ON", "On", 1f)
				},
				1
			),
			new ShaderProperty(
				"Glow map",
				"_EmissionEnable",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_EMISSION_OFF", "Off", 0f),
					new ShaderPropertyItem("_EMISSION_ON", "On", 1f)
				},
				1
			),
			new ShaderProperty(
				"Rim lighting",
				"_RimLightEnable",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_RIMLIGHTING_OFF", "Off", 0f),
					new ShaderPropertyItem("_RIMLIGHTING_ON", "On", 1f)
				},
				1
			),
			new ShaderProperty(
				"Edge darkening",
				"_EdgeDarkeningEnable",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_EDGEDARKENING_OFF", "Off", 0f),
					new ShaderPropertyItem("_EDGEDARKENING_ON", "On", 1f)
				},
				1
			),
			new ShaderProperty(
				"Overlay",
				"_OverlayColorEnable",
				new ShaderPropertyItem[]
				{
					new ShaderPropertyItem("_OVERLAYCOLOR_OFF", "Off", 0f),
					new ShaderPropertyItem("_OVERLAYCOLOR_ON", "On", 1f)
				},
				0
			)
		};
			
		// Update the camera distance for scripted placement
		Camera.main.transform.position = Vector3.zero - cameraDistance * Camera.main.transform.forward;

		// Get the list of all the meshes in the stage
		environmentMeshes = new List<Renderer>();
		// Collects only the stage renderers that use the planar reflection shader, so the
		// environment shader toggle later swaps just these.
		GetRenderersWithShader(environmentRoot, environmentMeshes, "Marvel2/Environment/PlanarReflectionShader");
		
		// Update the UI
		UpdateUI();

		// Start off with the first character count
		numberCharactersIndex = 0;
		// Index 0 is a count of zero, so this creates nothing until the count is raised.
		CreateCharacters();
	}
	
	public void OnIncrementNumberCharacters()
	{
		numberCharactersIndex += 1;
		
		// Cycling through
		if (numberCharactersIndex >= numberCharacters.Length)
		{
			// Stepping past 500 wraps back to zero characters.
			numberCharactersIndex = 0;
		}
		
		// Update the UI
		UpdateUI();

		// Create the necessary extra characters
		CreateCharacters();

		// Update the materials
		UpdateShaderProperties();
	}

	public void OnDecrementNumberCharacters()
	{
		numberCharactersIndex -= 1;
		
		// Clamp at the lowest count
		if (numberCharactersIndex < 0)
		{
			// The subtract button stops at zero instead of wrapping, unlike the add button.
			numberCharactersIndex = 0;
		}
		
		// Destroy the necessary extra characters
		DestroyExtraCharacters();

		// Update the UI
		UpdateUI();

		// Create the necessary extra characters
		CreateCharacters();

		// Update the materials
		UpdateShaderProperties();
	}

	// Toggle the animation state
	public void OnUpdateAnimation()
	{
		animationActive = !animationActive;

		// Destroy any existing characters
		DestroyAllCharacters();

		// Update the UI
		UpdateUI();
		
		// Create the necessary characters with the new animation state
		CreateCharacters();

		// Update the materials
		UpdateShaderProperties();
	}

	// Toggle the environment fullness
	public void OnUpdateEnvironment()
	{
		environmentFull = !environmentFull;

		// Toggle the stage
		if (environmentRoot)
		{
			environmentRoot.gameObject.SetActive(environmentFull);
		}

		// Toggle the simple stage
		if (environmentRootSimple)
		{
			environmentRootSimple.gameObject.SetActive(!environmentFull);
		}

		// Update the UI
		UpdateUI();
	}

	// Toggle the environment shader
	public void OnUpdateEnvironmentShader()
	{
		// Toggle the environment shader state
		environmentShaderActive = !environmentShaderActive;

		// Get the shader we should set
		Shader shaderToFind = null;
		if (environmentShaderActive)
		{
			shaderToFind = Shader.Find("Marvel2/Environment/PlanarReflectionShader");
		}
		else
		{
			shaderToFind = Shader.Find("Mobile/Diffuse");
		}

		// Loop through all the meshes in the list, setting the shader after grabbing the material (forcing the use of a material instance)
		foreach (Renderer environmentMesh in environmentMeshes)
		{
			// Reading .material gives each renderer its own material instance, so the shared asset
			// is not changed; the lookup in GetRenderersWithShader has already done this once for
			// these renderers.
			environmentMesh.material.shader = shaderToFind;
		}
		
		// Update the UI
		UpdateUI();
	}

	// Toggle the vignette setting
	public void OnUpdateVignette()
	{
		// Cycle through the 4 settings
		vignetteSetting++;
		// Four states, 0 to 3, matching the cases below and the labels in UpdateUI.
		if (vignetteSetting > 3)
		{
			vignetteSetting = 0;
		}

		// Set the various effect states based on the setting
		if (Camera.main)
		{
			switch (vignetteSetting)
			{
			case 0:
				// Each case sets all three effects, so at most one vignette variant is enabled at
				// a time.
				Camera.main.transform.GetComponent<VignetteEffect>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectPowerTest>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectLookupTest>().enabled = false;
				break;
			case 1:
				Camera.main.transform.GetComponent<VignetteEffect>().enabled = true;
				Camera.main.transform.GetComponent<VignetteEffectPowerTest>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectLookupTest>().enabled = false;
				break;
			case 2:
				Camera.main.transform.GetComponent<VignetteEffect>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectPowerTest>().enabled = true;
				Camera.main.transform.GetComponent<VignetteEffectLookupTest>().enabled = false;
				break;
			case 3:
				Camera.main.transform.GetComponent<VignetteEffect>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectPowerTest>().enabled = false;
				Camera.main.transform.GetComponent<VignetteEffectLookupTest>().enabled = true;
				break;
			}
		}

		// Update the UI
		UpdateUI();
	}
	
	public void OnUpdateSpecular()
	{
		// Update the selected property
		shaderProperties[0].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}
	
	public void OnUpdateBumpMap()
	{
		// Update the selected property
		shaderProperties[1].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}
	
	public void OnUpdateEmission()
	{
		// Update the selected property
		shaderProperties[2].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}
	
	public void OnUpdateRimLighting()
	{
		// Update the selected property
		shaderProperties[3].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}
	
	public void OnUpdateEdgeDarkening()
	{
		// Update the selected property
		shaderProperties[4].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}
	
	public void OnUpdateOverlay()
	{
		// Update the selected property
		shaderProperties[5].IncrementIndex();
		
		// Update the UI
		UpdateUI();
		
		// Set the properties update
		UpdateShaderProperties();
	}

	private void UpdateUI()
	{
		// Number of characters
		if (numberCharactersAddLabel)
		{
			numberCharactersAddLabel.text = "+ Characters";
		}
		if (numberCharactersAddValue)
		{
			numberCharactersAddValue.text = numberCharacters[numberCharactersIndex].ToString();
		}
		if (numberCharactersSubLabel)
		{
			numberCharactersSubLabel.text = "- Characters";
		}
		if (numberCharactersSubValue)
		{
			numberCharactersSubValue.text = numberCharacters[numberCharactersIndex].ToString();
		}

		// Animation setting
		if (animationActiveLabel)
		{
			animationActiveLabel.text = "Character type";
		}
		if (animationActiveValue)
		{
			animationActiveValue.text = animationActive ? "Animated" : "Static";
		}

		// Environment setting
		if (environmentActiveLabel)
		{
			environmentActiveLabel.text = "Environment";
		}
		if (environmentActiveValue)
		{
			environmentActiveValue.text = environmentFull ? "Full" : "Simple";
		}

		// Environment shader setting
		if (environmentShaderLabel)
		{
			environmentShaderLabel.text = "Env Shader";
		}
		if (environmentShaderValue)
		{
			environmentShaderValue.text = environmentShaderActive ? "Complex" : "Simple";
		}
		
		// Vignette setting
		if (vignetteActiveLabel)
		{
			vignetteActiveLabel.text = "Vignette";
		}
		if (vignetteActiveValue)
		{
			switch (vignetteSetting)
			{
			case 0:
				vignetteActiveValue.text = "Inactive";
				break;
			case 1:
				vignetteActiveValue.text = "Active";
				break;
			case 2:
				vignetteActiveValue.text = "Power test";
				break;
			case 3:
				vignetteActiveValue.text = "Lookup test";
				break;
			}
		}

		// Set the shader properties UI
		for (int i = 0; i < shaderProperties.Length; ++i)
		{
			// Indexed by the shaderProperties position, so both label arrays need at least six
			// entries.
			shaderPropertyLabels[i].text = shaderProperties[i].labelText;
			shaderPropertyValues[i].text = shaderProperties[i].GetCurrentShaderPropertyItem().settingName;
		}
	}

	// Create characters to reach the target number
	private void CreateCharacters()
	{
		// The spiral is always walked from the start, so the positions of characters that already
		// exist match the positions they would have if they were created now.
		int totalCharacters = numberCharacters[numberCharactersIndex];

		// If we're deleting characters, destroy them all and start over
		if (totalCharacters < numberCurrentCharacters)
		{
			// Shrinking rebuilds from scratch instead of trimming.
			DestroyAllCharacters();
			numberCurrentCharacters = 0;
		}

		// Create and position as many characters as needed
		float radius = 0.5f;
		float angle = 0f;
		float angleGrowth = 0.75f;
		float stepSize = 0.8f;
		float originDistance = 1.2f;
		for (int i = 0; i < totalCharacters; ++i)
		{
			// Advances the angle by a roughly fixed arc length of 0.8 along an Archimedean spiral
			// whose radius is 0.75/(2π) times the angle, so the characters are spaced evenly as
			// the spiral grows.
			angle += stepSize / radius;
			radius = angleGrowth / (2.0f * Mathf.PI) * angle;

			// Only create if we haven't already
			if (i >= numberCurrentCharacters)
			{
				GameObject characterToCreate;
				if (animationActive)
				{
					characterToCreate = characterModelAnimatedPrefab;
				}
				else
				{
					characterToCreate = characterModelStaticPrefab;
				}

				GameObject newCharacter = Instantiate(characterToCreate) as GameObject;
				newCharacter.transform.parent = characterRoot;
				// X is stretched by 1.2 relative to Z, which makes the spiral elliptical.
				newCharacter.transform.localPosition = new Vector3(originDistance * radius * Mathf.Cos(angle), 0f, radius * Mathf.Sin(angle));
				// Faces each character along its spiral angle, converted from radians to degrees;
				// the random term is multiplied by zero and has no effect.
				newCharacter.transform.localRotation = Quaternion.Euler(0f, -360f / (2.0f * Mathf.PI) * angle + 0f * Random.Range(0f, 360f), 0f);

				// Reduce the capsule radius
				CapsuleCollider characterCollider = newCharacter.GetComponent<CapsuleCollider>();
				if (characterCollider != null)
				{
					// Shrinks the colliders so that characters packed closely together do not push
					// each other apart.
					characterCollider.radius = 0.01f;
				}

				// Add to the count
				numberCurrentCharacters++;
			}
		}
	}

	// Destroy all the character models
	private void DestroyAllCharacters()
	{
		while (numberCurrentCharacters > 0)
		{
			// DestroyImmediate removes the child right away, so GetChild(0) is always the next
			// one.
			DestroyImmediate(characterRoot.GetChild(0).gameObject);
			numberCurrentCharacters--;
		}
	}

	// Destroy any characters which shouldn't be in the scene
	private void DestroyExtraCharacters()
	{
		while (numberCurrentCharacters > numberCharacters[numberCharactersIndex])
		{
			// Removes from the end, so the children that remain keep their spiral positions.
			DestroyImmediate(characterRoot.GetChild(numberCurrentCharacters-1).gameObject);
			numberCurrentCharacters--;
		}
	}

	// Update all the character shader instances
	private void UpdateShaderProperties()
	{
		// Loop through all the characters
		for (int i = 0; i < characterRoot.childCount; ++i)
		{
			Transform currentCharacter = characterRoot.GetChild(i);
			if (currentCharacter != null)
			{
				// Find the character materials
				Material currentMaterial = GetCharacterMaterial(currentCharacter);

				// Set keywords and values directly on the material instance
				for (int j = 0; j < shaderProperties.Length; ++j)
				{
					for (int k = 0; k < shaderProperties[j].shaderPropertyItems.Length; ++k)
					{
						if (k == shaderProperties[j].GetIndex())
						{
							// Exactly one keyword of each group is enabled; the rest are disabled
							// explicitly, so the state left from a previous selection is cleared.
							currentMaterial.EnableKeyword(shaderProperties[j].shaderPropertyItems[k].shaderKeyword);
						}
						else
						{
							currentMaterial.DisableKeyword(shaderProperties[j].shaderPropertyItems[k].shaderKeyword);
						}
					}
					currentMaterial.SetFloat(shaderProperties[j].propertyName, shaderProperties[j].GetCurrentShaderPropertyItem().settingValue);
				}
				
				// Overlay constant
				currentMaterial.SetColor("_OverlayColor", new Color(255f / 255f, 240f / 255f, 0f / 255f, 1f));
				currentMaterial.SetFloat("_OverlayFraction", 0.8f);
			}
		}
	}
	
	/// <summary>
	/// Returns the instanced material of the first matching renderer in traversal order, or null if
	/// there is none.
	/// </summary>
	private Material GetCharacterMaterial(Transform t)
	{
		List<Renderer> rendererList = new List<Renderer>();

		// Only worry about the head
		GetRenderersWithShader(t, rendererList, "Marvel2/CharacterShaderEasy");
		
		if (rendererList.Count == 0)
		{
			Log.Error("Could not find any renderers in transform " + t.name);
			return null;
		}
		
		return rendererList[0].material;
	}

	// Collect the renderers whose shader name matches exactly
	public void GetRenderersWithShader(Transform t, List<Renderer> rendererList, string shaderName)
	{
		// Don't report the extra stuff for hip
		if (t.name == "Hip")
		{
			return;
		}
		
		Renderer r = t.GetComponent<Renderer>();
		int count = t.childCount;
		for (int i = 0 ; i < count ; i++)
		{
			// Children are visited before the node itself, so descendants come first in the list.
			GetRenderersWithShader(t.GetChild(i), rendererList, shaderName);
		}
		
		// Accessing .material here already creates a material instance for every renderer that is
		// checked.
		if (r && r.material.shader.name == shaderName)
		{
			rendererList.Add(r);
		}
	}
}
