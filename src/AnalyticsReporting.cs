using TaltaDor.Gacha;
using UnityEngine;

/// <summary>
/// Reports what the player does to the analytics service. The service is not here: each report is
/// logged.
/// </summary>
public class AnalyticsReporting : Singleton<AnalyticsReporting>
{
    // The premium gacha the player spins.
    public void SetPremiumGacha(PremiumGachaType gachaType, string gachaId)
    {
        Debug.Log(string.Format("Analytics: premium gacha {0} {1}", gachaType, gachaId));
    }
}
