// Stand-in for MasterAudio's DynamicSoundGroupCreator: the object of a sound group, named after the group,
// whose AudioSources are the group's sounds. Nothing is heard: there is no audio device.
using UnityEngine;

public class DynamicSoundGroupCreator : MonoBehaviour { }
