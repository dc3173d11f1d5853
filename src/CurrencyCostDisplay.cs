using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// A price: the amount, and the icon of the currency it is paid in.
/// </summary>
public class CurrencyCostDisplay : MonoBehaviour
{
    [SerializeField] private UILabel _amountLabel;
    [SerializeField] private UISpriteProxy _icon;

    public void SetCost(CurrencyId currencyId, int amount)
    {
        _amountLabel.text = amount.ToString();
        _icon.ChangeAsset(Model.Instance.Currencies[currencyId.Value].Icon);
    }
}
