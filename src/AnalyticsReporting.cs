using TaltaDor.Gacha;
using TaltaDor.Game;

/// <summary>
/// The game's analytics events. The analytics service is not here: each event is logged.
/// </summary>
public class AnalyticsReporting : Singleton<AnalyticsReporting>
{
    public void SquadReviveEvent(int battleEnergy)
    {
        Log.Info("Analytics: squad revived for {0} battle energy", battleEnergy);
    }

    public void LevelEndEvent(MissionEnds missionEnds)
    {
        Log.Info("Analytics: level end {0}", missionEnds.Success);
    }

    public void StoryEndEvent(MissionEnds missionEnds)
    {
        Log.Info("Analytics: story end {0}", missionEnds.Success);
    }

    public void ForceNewSuit(GUIHeroInterface hero)
    {
        Log.Info("Analytics: suit {0} forced", hero.GetSkinId().Value);
    }

    public void SwapUsedEvent(GUIHeroInterface hero)
    {
        Log.Info("Analytics: swapped to suit {0}", hero.GetSkinId().Value);
    }

    // The premium gacha the player spins.
    public void SetPremiumGacha(PremiumGachaType gachaType, string gachaId)
    {
        Log.Info("Analytics: premium gacha {0} {1}", gachaType, gachaId);
    }
}
