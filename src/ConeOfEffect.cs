using UnityEngine;

public class ConeOfEffect : MonoBehaviour {
	
	public Material material;
	Mesh mesh;
	bool ownMaterial;

	/// <summary>
	/// Number of segments in the wedge; each adds four vertices and two triangles.
	/// </summary>
	public int quality = 10;

	[HideInInspector]
	public float angleFov = 60;
	[HideInInspector]
	public float distMin = 0.5f;
	[HideInInspector]
	public float distMax = 10;

	// Use this for initialization
	void Start () {
		//assign a dummy material
		if (material == null) {
			material = new Material(Shader.Find("Transparent/Diffuse"));
			ownMaterial = true;
			// Color components are 0 to 1, so these values clamp to opaque yellow.
			material.color = new Color(255, 255, 0, 64);
		}

		//create the mesh
		mesh = new Mesh();
		mesh.vertices = new Vector3[4*quality];
		mesh.triangles = new int[6 * quality];
		
		Vector3[] normals = new Vector3[4*quality];
		Vector2[] uvs = new Vector2[4*quality];
		
		for (int i=0; i<uvs.Length; i++) {
			uvs[i] = new Vector2(0, 0);
		}
		
		for (int i=0; i<normals.Length; i++) {
			normals[i] = new Vector3(0, 1, 0);
		}
		
		mesh.uv = uvs;
		mesh.normals = normals;
	}
	
	// Update is called once per frame
	void Update () {
		//compute the angle
		float forwardAngle = GetForwardAngle();
		
		//find the wedge
		float startAngle = forwardAngle - angleFov;
		// The wedge spans angleFov on each side, so 60 gives a 120 degree cone, split into quality
		// steps of 12 degrees at 10.
		float endAngle = forwardAngle + angleFov;

		//split the wedge into equal parts
		float angleIncAbsolute = endAngle-startAngle;
		float angleIncStep = angleIncAbsolute/quality;

		//start at the beginning of the wedge
		float curAngle = startAngle;
		float nextAngle = startAngle + angleIncStep;

		Vector3 startIner = Vector3.zero;
		Vector3 startOuter = Vector3.zero;
		Vector3 endIner = Vector3.zero;
		Vector3 endOuter = Vector3.zero;
		
		Vector3[] verts = new Vector3[4*quality];
		int[] indicies = new int[6*quality];
		
		//iterate through the quality steps
		for (int i=0; i<quality; i++) {
			//calculate the new dir based on the angle
			Vector3 curDir = new Vector3(Mathf.Sin(Mathf.Deg2Rad*curAngle), 
			                             0, 
			                             Mathf.Cos(Mathf.Deg2Rad*curAngle));
			// Angles are measured from +Z toward +X, matching GetForwardAngle.
			Vector3 nextDir = new Vector3(Mathf.Sin(Mathf.Deg2Rad*nextAngle), 
			                              0, 
			                              Mathf.Cos(Mathf.Deg2Rad*nextAngle));

			//offset based on the min and max distance
			startIner = transform.position + curDir*distMin;
			// Vertices are in world space, so the mesh is drawn at the origin with no rotation.
			startOuter = transform.position + curDir*distMax;
			endIner = transform.position + nextDir*distMin;
			endOuter = transform.position + nextDir*distMax;

			//store the points for this wedge
			int id0 = 4*i+0;
			int id1 = 4*i+1;
			int id2 = 4*i+2;
			int id3 = 4*i+3;
			
			verts[id0] = startIner;
			verts[id1] = startOuter;
			verts[id2] = endOuter;
			verts[id3] = endIner;
			
			// Each segment is a quad of two triangles: inner-outer-outer end, then outer end-inner
			// end-inner.
			indicies[6*i+0] = id0;
			indicies[6*i+1] = id1;
			indicies[6*i+2] = id2;
			indicies[6*i+3] = id2;
			indicies[6*i+4] = id3;
			indicies[6*i+5] = id0;
			
			curAngle += angleIncStep;
			nextAngle += angleIncStep;
		}

		//update the mesh with the new verts
		mesh.vertices = verts;
		mesh.triangles = indicies;
		// Bounds are recomputed each frame, otherwise the moved mesh could be culled.
		mesh.RecalculateBounds();

		//draw the mesh
		Graphics.DrawMesh(mesh, Vector3.zero, Quaternion.identity, material, 0);
	}

	void OnDestroy() {
		Destroy(mesh);
		if (ownMaterial)
			Destroy(material);
	}

	//calclulate the forward angle
	float GetForwardAngle() {
		// Converts forward into a compass angle: forward +Z gives 0, +X gives 90.
		return 90-(Mathf.Rad2Deg*Mathf.Atan2(transform.forward.z, transform.forward.x));
	}
}
