/// <summary>
/// The game's scenes; each is loaded as the level of the same name.
/// </summary>
public class SceneRegistry
{
    public enum Scene
    {
        Default,
        ConfirmItemPurchase,
        CoreGameOverlay,
        ForumsScene,
        HelpScene,
        HeroUpgradeAnimationPopupScene,
        HeroUpgradeSummaryPopupScene,
        IconPopupScene,
        MissionSideTab,
        ProfileManageScene,
        QuestsScene,
        SettingsScene,
        SkillDetails,
        StandardPopupScene,
        StoreAscTab,
        StorePremiumTab,
        UpgradeCharacterPopupScene
    }
}
