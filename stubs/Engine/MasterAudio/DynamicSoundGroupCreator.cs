// Stand-in for MasterAudio's DynamicSoundGroupCreator: the object of a sound group, named after the group,
// whose AudioSources are the group's sounds. Nothing is heard: there is no audio device, and creating the
// group's items only records that they were made.
using UnityEngine;

public class DynamicSoundGroupCreator : MonoBehaviour
{
    public bool itemsCreated { get; private set; }

    public void CreateItems() { itemsCreated = true; }
}
