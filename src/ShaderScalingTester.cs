/*
 * Loads one model prefab into three parent transforms through PrefabProxy components, freezes each
 * copy's physics once it has loaded, and logs a world direction next to its camera-space form. A
 * static helper gathers particle systems from a hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShaderScalingTester : MonoBehaviour {

	[System.Serializable]
	public class ShaderReplacementDefinition
	{
		public Shader originalShader;
		public Shader replacementShader;
	}

	public ShaderReplacementDefinition[] particleShaderReplacements;

	public Transform model1Parent;
	public Transform model2Parent;
	public Transform model3Parent;

	private string modelAssetName = "Assets/Asset Bundles/Heroes/Ironman1_mark3/ironman_1_in_game_model.prefab"; 

	void Start () {
		PrefabProxy prefabProxy1 = model1Parent.gameObject.AddComponent<PrefabProxy>();
		PrefabProxy prefabProxy2 = model2Parent.gameObject.AddComponent<PrefabProxy>();
		PrefabProxy prefabProxy3 = model3Parent.gameObject.AddComponent<PrefabProxy>();

		// Each coroutine runs at once up to its first yield, so WaitForLoad is requested before
		// ChangeAsset below starts the load.
		StartCoroutine(DisableColliders(prefabProxy1));
		StartCoroutine(DisableColliders(prefabProxy2));
		StartCoroutine(DisableColliders(prefabProxy3));

		prefabProxy1.ChangeAsset(modelAssetName);
		prefabProxy2.ChangeAsset(modelAssetName);
		prefabProxy3.ChangeAsset(modelAssetName);
		
		Vector3 worldVector = new Vector3(1f, 0f, 0f);
		// The Vector3 widens to a Vector4 with w = 0, so only the matrix rotation applies: (1, 0,
		// 0) becomes the world X axis seen from the camera.
		Vector3 cameraBasedVector = Camera.main.worldToCameraMatrix * worldVector;
		
		Log.Warning("World vector = {0}", worldVector);
		Log.Warning("Camera vector = {0}", cameraBasedVector);
	}

	/// <summary>
	/// Walks the hierarchy depth first and appends each node after its children, so deeper systems
	/// come before their ancestors in the list.
	/// </summary>
	public static void GetAllParticleSystems(Transform t, List<ParticleSystem> particleSystemList)
	{
		ParticleSystem ps = t.GetComponent<ParticleSystem>();
		int count = t.childCount;
		for (int i = 0 ; i < count ; i++)
		{
			GetAllParticleSystems(t.GetChild(i), particleSystemList);
		}
		
		if (ps)
		{
			particleSystemList.Add(ps);
		}
	}

	IEnumerator DisableColliders(PrefabProxy proxy)
	{
		yield return proxy.WaitForLoad();

		foreach (var collider in proxy.gameObject.GetComponentsInChildren<Collider>())
			collider.enabled = false;

		foreach (var rb in proxy.gameObject.GetComponentsInChildren<Rigidbody>())
			rb.isKinematic = true;
	}
}
