using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// What every gacha offer shows: its title and description, and what it features, which is the first
/// of its suits and skills that the data model knows.
/// </summary>
public class GeneralGachaDisplay : MonoBehaviour
{
    [SerializeField] private UILabel _titleLabel;
    [SerializeField] private UILabel _descriptionLabel;

    // The suit on offer; null when the offer features a skill.
    public CharacterSkin featuredSkin { get; private set; }

    // The skill on offer; null when the offer features a suit.
    public SkillState featuredSkillState { get; private set; }

    public void SetOffer(GeneralOfferDisplay offer)
    {
        var translations = PerSceneSingleton<TranslateScene>.Instance;
        _titleLabel.text = translations.Get(offer.Title);
        _descriptionLabel.text = translations.Get(offer.Description);
        featuredSkin = null;
        featuredSkillState = null;
        foreach (string id in offer.SkinsAndSkills)
        {
            CharacterSkin skin;
            if (Model.Instance.Skins.TryGetValue(id, out skin))
                featuredSkin = skin;
            else
                featuredSkillState = (SkillState)id;
            if (featuredSkin != null || featuredSkillState != null)
                return;
        }
    }
}
