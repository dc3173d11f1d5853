/*
 * Draws a debug overlay of an effect area: a flat quad from a start width of radius1 to an end
 * width of radius2 along forward, with flat cylinders marking each end. SetVisible derives the
 * positions from the public fields; Update then redraws the quad each frame while visible.
 */
using UnityEngine;

public class DebugEffectOverlay : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		// Vertex slots are filled in Update; the triangles join start-left 0, start-right 1,
		// end-left 2 and end-right 3 into one quad.
		mesh = new Mesh();
		mesh.vertices = new Vector3[4];
		mesh.triangles = new int[6] { 0, 2, 1, 2, 3, 1 };

		Vector3[] normals = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		for (int i = 0; i < uvs.Length; i++)
		{
			uvs[i] = new Vector2(0, 0);
		}
		for (int i = 0; i < normals.Length; i++)
		{
			normals[i] = new Vector3(0, 1, 0);
		}
		mesh.uv = uvs;
		mesh.normals = normals;

		endCap1 = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
		endCap1.name = name + "_effect_overlay_origin";
		endCap1.renderer.material.color = new Color(255, 255, 0, 64);
		// Removing the primitive's collider keeps the marker out of physics.
		Destroy(endCap1.GetComponent<CapsuleCollider>());

		endCap2 = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
		endCap2.name = name + "_effect_overlay_terminus";
		endCap2.renderer.material.color = new Color(255, 255, 0, 64);
		Destroy(endCap2.GetComponent<CapsuleCollider>());

		if (material == null)
		{
			material = endCap1.renderer.material;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (visible)
		{
			Vector3[] verts = new Vector3[]
			{
				startCenterPos - radius1 * right,
				startCenterPos + radius1 * right,
				endCenterPos - radius2 * right,
				endCenterPos + radius2 * right
			};
			mesh.vertices = verts;
			mesh.RecalculateBounds();
			Graphics.DrawMesh(mesh, Vector3.zero, Quaternion.identity, material, 0);
		}
		else
		{
			// Hidden caps are parked far off rather than disabled.
			endCap1.transform.position = outOfScene;
			endCap2.transform.position = outOfScene;
		}
	}

	public Material material;
	Mesh mesh;

	[HideInInspector]
	public float radius1;
	[HideInInspector]
	public float radius2;
	[HideInInspector]
	public float offset;
	[HideInInspector]
	public float distance;
	[HideInInspector]
	public Vector3 forward;
	[HideInInspector]
	public Vector3 origin;

	GameObject endCap1;
	GameObject endCap2;

	Vector3 outOfScene = new Vector3(-1000000, 1000000, -1000000);

	bool visible = false;
	Vector3 startCenterPos;
	Vector3 endCenterPos;
	Vector3 right;

	public void SetVisible(bool bVisible)
	{
		visible = bVisible;
		if (visible)
		{
			// Set the public fields first. Example: origin zero, forward (0,0,1), offset 1,
			// distance 4 give start (0,0,1), end (0,0,5), right (1,0,0).
			startCenterPos = origin + forward * offset;
			endCenterPos = origin + forward * (offset + distance);
			right = Vector3.Cross(Vector3.up, forward);

			if (endCap1 != null && endCap2 != null)
			{
				// Cylinders have diameter 1, so twice the radius matches the quad's width; the
				// 0.01 height keeps them flat.
				endCap1.transform.localScale = new Vector3(radius1 * 2, 0.01f, radius1 * 2);
				endCap1.transform.position = startCenterPos;
				endCap2.transform.localScale = new Vector3(radius2 * 2, 0.01f, radius2 * 2);
				endCap2.transform.position = endCenterPos;
			}
		}
	}

	void OnDestroy()
	{
		Destroy(endCap1);
		Destroy(endCap2);
		Destroy(mesh);
	}
}
