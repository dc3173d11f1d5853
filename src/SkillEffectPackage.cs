using UnityEngine;

/// <summary>
/// Component that holds a character's skill effect definition; Start and Update do nothing.
/// </summary>
public class SkillEffectPackage : MonoBehaviour {

	// The holder of the specific skill effect definitions needed for this character.
	public SpecialEffectDefinitionOld.SkillEffectDefinitionOld skillEffectDefinitionOld;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
