using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// One row of a rewards list: a suit's name and icon, a skill's icon, or a currency's title,
/// description and icon.
/// </summary>
public class RewardsEntry : MonoBehaviour
{
    [SerializeField] private UILabel _titleLabel;
    [SerializeField] private UILabel _descLabel;
    [SerializeField] private UISpriteProxy _icon;

    public void SetSuit(Profile player, CharacterSuitId suitId)
    {
        CharacterSkin skin = Model.Instance.Skins[suitId.Value];
        _titleLabel.text = skin.name;
        _icon.ChangeAsset(skin.Icon);
    }

    public void SetSkill(Profile player, SkillId skillId)
    {
        _icon.ChangeAsset(Model.Instance.Skills[skillId].IconSprite);
    }

    public void SetCurrencyTitle(string title)
    {
        _titleLabel.text = title;
    }

    public void SetCurrencyDesc(string desc)
    {
        _descLabel.text = desc;
    }

    public void SetReward(string rewardId, RewardType type)
    {
        Currency currency;
        _icon.ChangeAsset(Model.Instance.Currencies.TryGetValue(rewardId, out currency) ? currency.Icon : Currency.DefaultIcon);
    }
}
