using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HoldParticlesForTransition : MonoBehaviour {
	ParticleSystem[] systems;
	
	void OnPrepareTransitionIn() {
		StartCoroutine(HoldParticles());
	}
	
	IEnumerator HoldParticles() {
		// Yielding 0 waits one frame, so children that start during the prepare event are found.
		yield return 0;
		//wait 1 frame for local onstart functions to use onprepaevents.
		systems = transform.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in systems) {
			p.gameObject.SetActive(false);
		}
	}
	
	void OnBeginTransitionIn() {
		// A begin event that comes before the held frame has run stops HoldParticles, so nothing
		// is hidden.
		StopAllCoroutines();
		if(systems == null) {return;}
		foreach(ParticleSystem p in systems) {
			p.gameObject.SetActive(true);
		}
	}
}
