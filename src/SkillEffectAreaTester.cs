/*
 * Builds one area-of-effect mesh object at Start from fixed range and angle arguments and parents
 * it under this object; the out values it reports are discarded.
 */
using UnityEngine;

public class SkillEffectAreaTester : MonoBehaviour {
	public Material areaOfEffectDisplayMaterial;

	void Start ()
	{
		bool doesNotCrossGround;
		float lowRadius;
		float highRadius;
		float closestDistance;
		float furthestDistance;

		// Create the mesh.
		GameObject skillEffectAreaGameObject = EffectAreaMeshGenerator.CreateAreaEffectMeshGameObject(
			areaOfEffectDisplayMaterial,
			1.0f, // rangeMin
			2.0f, // rangeMax
			1.0f, // angleWideRadius
			3.0f, // angleTallRadius
			out doesNotCrossGround,
			out lowRadius,
			out highRadius,
			out closestDistance,
			out furthestDistance,
			0.1f,
			20
		);
		
		// Assigning transform.parent keeps the mesh's world position.
		skillEffectAreaGameObject.transform.parent = transform;
	}
}
