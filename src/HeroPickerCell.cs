/*
 * Holds inspector-assigned references to the avatar, XP, collider, rarity, role and class icon
 * widgets of one hero picker cell; it has no logic.
 */
using UnityEngine;
using TaltaDor.Profile;

public class HeroPickerCell : MonoBehaviour
{
    public ReferenceKey referenceKey;
    public UISpriteProxy normalAvatarProxy;
    public CharacterXpItemDisplay xpItemDisplay;
    public Collider buttonCollider;
    public RarityIcons rarityIcons;
    public HeroRoleDisplay roleDisplay;
    public UISpriteProxy classIcon;
}
