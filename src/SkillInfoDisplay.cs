using System.Collections.Generic;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// One skill's card: its icon and, where the card has a list of suits, the suits that can use the skill.
/// A disabled card is dimmed.
/// </summary>
public class SkillInfoDisplay : MonoBehaviour
{
    [SerializeField] private UISpriteProxy _icon;
    // Only the larger cards list the suits.
    [SerializeField] private ValidSuits _validSuits;
    [SerializeField] private float _disabledAlpha = 0.5f;

    public SkillState skillState { get; private set; }

    public void SetSkill(SkillState skillState, Profile player, IEnumerable<string> characters)
    {
        this.skillState = skillState;
        _icon.ChangeAsset(skillState.GetSkill().IconSprite);
        if (_validSuits != null)
            SetValidSuits(player, characters);
    }

    public void SetValidSuits(Profile player, IEnumerable<string> characters)
    {
        _validSuits.Setup(player, skillState.GetSkill(), characters);
    }

    public void SetEnabled(bool enabled)
    {
        _icon.alpha = enabled ? 1f : _disabledAlpha;
    }
}
