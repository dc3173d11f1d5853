/*
 * Shows this object's world X and Z position as text on its TextMesh, refreshed every frame.
 */
using UnityEngine;

[RequireComponent (typeof (TextMesh))]
public class CoordVisUpdater : MonoBehaviour 
{
	const string formatString = "({0}, {1})";

	TextMesh textMesh;

	void Start() 
	{
		textMesh = GetComponent<TextMesh>();
	}

	void Update() 
	{
		textMesh.text = string.Format(formatString, transform.position.x, transform.position.z);
	}
}
