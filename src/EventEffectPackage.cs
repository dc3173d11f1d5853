using UnityEngine;

/// <summary>
/// Component that holds a character's event effect definition; Start and Update do nothing.
/// </summary>
public class EventEffectPackage : MonoBehaviour {

	// The holder of the specific event effect definitions needed for this character.
	public SpecialEffectDefinitionOld.EventEffectDefinitionOld eventEffectDefinitionOld;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
