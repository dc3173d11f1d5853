/*
 * Switches off its GameObject at Start when AppConfig.disableMusic is set.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    void Start()
    {
        if (AppConfig.disableMusic)
        {
            gameObject.SetActive(false);
        }
    }
}
