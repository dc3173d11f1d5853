/*
 * Plays a marker's animation, particles and optional audio on Show, and stops the particles on
 * Hide. The components are cached in Start, so a Show before Start plays only the audio.
 */
using UnityEngine;

public class DestinationMarker : MonoBehaviour {

    private Animator _anim;
    private ParticleSystem _particles;

    void Start() {
        _anim = GetComponent<Animator>();
        _particles = GetComponentInChildren<ParticleSystem>();
    }

    void OnDestroy() {
        _anim = null;
        _particles = null;
    }

    public void Show() {
        if (_anim != null) {
            _anim.SetTrigger("show");
        }
        if (_particles != null) {
            _particles.Play();
        }
        // The audio component is looked up on each call instead of being cached.
        AudioTrigger audio = GetComponent<AudioTrigger>();
        if (audio != null) {
            audio.Play();
        }
    }

    public void Hide() {
        if (_particles != null && _particles.isPlaying) {
            _particles.Stop();
        }
    }
}
