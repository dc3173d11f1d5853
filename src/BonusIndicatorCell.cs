/*
 * Holds a sprite reference for an icon, set from the Unity inspector.
 */
using UnityEngine;

public class BonusIndicatorCell : MonoBehaviour
{
#pragma warning disable 0649
    public UISprite iconSprite;
#pragma warning restore 0649

}
