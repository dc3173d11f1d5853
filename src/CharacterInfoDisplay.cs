using System.Collections.Generic;
using TaltaDor.Common;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// A hero's card: its name, level, prestige and rarity stars for a hero the player has, or the name and
/// stars of a suit on offer, whose skills it can list.
/// </summary>
public class CharacterInfoDisplay : MonoBehaviour
{
    [SerializeField] private UILabel _nameLabel;
    [SerializeField] private LevelValueDisplay _level;
    [SerializeField] private PrestigeRatioDisplay _prestige;
    [SerializeField] private ValidSkills _validSkills;

    // One star per rarity step: the stars past the rarity are hidden.
    public Transform suitRarityIcons;

    private CharacterSkin _skin;

    public void SetCharacter(CharacterState character)
    {
        _nameLabel.text = character.Character.name;
        _level.value = (int)character.Stats[DisplayedCharacterStat.Level];
        _prestige.SetPrestigeRatio(character.CurrentPrestige, character.MaxPrestige);
        ShowRarity(character.Rarity);
    }

    public void SetAdvertisingSuit(CharacterSuitId suitId)
    {
        _skin = Model.Instance.Skins[suitId.Value];
        _nameLabel.text = _skin.name;
        ShowRarity(_skin.Rarity);
    }

    // The skills of the suit on offer, its own first.
    public void SetValidSkills(Profile player, IEnumerable<SkillState> skills)
    {
        _validSkills.Setup(player, _skin, skills);
    }

    private void ShowRarity(Rarity rarity)
    {
        for (int i = 0; i < suitRarityIcons.childCount; i++)
            suitRarityIcons.GetChild(i).gameObject.SetActive(i < (int)rarity);
    }
}
