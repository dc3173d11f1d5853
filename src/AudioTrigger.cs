using UnityEngine;

/// <summary>
/// A sound that its object plays when told, on the AudioSource beside it.
/// </summary>
public class AudioTrigger : MonoBehaviour
{
    public void Play()
    {
        GetComponent<AudioSource>().Play();
    }
}
