using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// A skill before and after a reward: its level and its rarity, each as "before > after".
/// </summary>
public class SkillDiffDisplay : MonoBehaviour
{
    [SerializeField] private UILabel _levelLabel;
    [SerializeField] private UILabel _rarityLabel;

    public void SetSkill(SkillState oldState, SkillState newState)
    {
        _levelLabel.text = oldState.Level + " > " + newState.Level;
        _rarityLabel.text = oldState.GetRarity() + " > " + newState.GetRarity();
    }
}
