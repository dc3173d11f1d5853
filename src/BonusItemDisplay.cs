using TaltaDor.DataModel;
using UnityEngine;

/// <summary>
/// One of the items that an offer guarantees: the icon of its kind, and how many.
/// </summary>
public class BonusItemDisplay : MonoBehaviour
{
    [SerializeField] private UISprite _icon;
    [SerializeField] private UILabel _amountLabel;

    public void SetItem(RewardType type, int amount)
    {
        _icon.spriteName = "reward_" + type.ToString().ToLower();
        _amountLabel.text = "x" + amount;
    }
}
