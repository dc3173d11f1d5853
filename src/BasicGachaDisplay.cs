using TaltaDor.Gacha;
using UnityEngine;

/// <summary>
/// A gacha offer's popup; the step-up offer uses its purchase option.
/// </summary>
public class BasicGachaDisplay : MonoBehaviour
{
    // One way to pay for a spin: its cost, in its currency.
    [System.Serializable]
    public class PurchaseOption
    {
        public CurrencyCostDisplay cost;

        public void SetOption(OfferCurrencyOption option)
        {
            cost.SetCost(option.CurrencyId, option.Cost);
        }
    }
}
