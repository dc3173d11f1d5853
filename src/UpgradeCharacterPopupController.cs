using UnityEngine;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using GalleniaScene;
using TaltaDor.Prestige;

/// <summary>
/// Popup for one hero upgrade: prestige raises the tier and the level cap, transcend raises the
/// rarity. The upgrade kind is fixed when the model is built.
/// </summary>
public class UpgradeCharacterPopupController : MyStandardPopup
{
    [SerializeField] private CharacterInfoDisplay _currentCharacterInfo = null;
    [SerializeField] private CharacterInfoDisplay _newCharacterInfo = null;

    [SerializeField] private UILabel _costLabel = null;
    [SerializeField] private UILabel _itemsLeftLabel = null;
    [SerializeField] private UISpriteProxy _itemSprite = null;

    [SerializeField] private ButtonController _upgradeButton = null;

    private UpgradeCharacterModel _popupModel = null;
    /// <summary>
    /// Cleared while an upgrade request is pending so the back button cannot close the popup before
    /// a callback arrives.
    /// </summary>
    private bool _canClose = true;

    private class UpgradeCharacterModel : StandardPopupDataModel
    {
        public CharacterId characterId;
        public CharacterState characterState;
        public CharacterState newCharacterState;

        public UISpriteProxy.SpriteId currencySprite;

        public int costToUpgrade;
        public int currencyLeft;

        public bool isPrestige;

        public UpgradeCharacterModel(CharacterId characterToUpgrade)
        {
            scene = SceneRegistry.Scene.UpgradeCharacterPopupScene;
            restrictToOne = true;

            characterId = characterToUpgrade;

            // If the hero is missing, the constructor stops early and leaves characterState null,
            // which makes isValid false so OpenPopup never shows the popup.
            if (!Singleton<SessionManager>.Instance.UserProfile.CharactersReadOnly.TryGetValue(characterId, out characterState)) {
                Log.Error("Could not find character {0} in profile.", characterId);
                return;
            }

            // The preview starts from a fresh state at Level 1, because either upgrade sends the
            // hero back to Level 1.
            newCharacterState = CharacterState.Alloc(characterId);
            newCharacterState.MaxPrestige = characterState.MaxPrestige;
            newCharacterState.SetStat(TaltaDor.Common.DisplayedCharacterStat.Level, 1.0f);

            // Transcend takes priority: prestige is offered only when the hero cannot transcend.
            if (characterState.CanTranscend) {
                //We have a transcend!
                ConfigureForTranscend();
            } else {
                //We have a prestige!
                ConfigureForPrestige();
            }
        }

        public bool isValid
        {
            get { return (characterState != null); }
        }

        private void ConfigureForPrestige()
        {
            title = Singleton<TranslateManager>.Instance.Get("upgrade_character_prestige_title", null);
            message = UpgradeCharacterPopupSettings.PrestigeMessageFormat(characterId);

            isPrestige = true;

            // The preview is one tier above the current tier, for example tier 2 becomes tier 3.
            newCharacterState.CurrentPrestige = characterState.CurrentPrestige + 1;
            newCharacterState.MaxLevel = characterState.PrestigeInfo.NewMaxLevel;
            costToUpgrade = characterState.PrestigeInfo.CostToPrestige;
            currencyLeft = Singleton<SessionManager>.Instance.UserProfile.GetCurrency(characterState.PrestigeItem.CurrencyId, false);
            currencySprite = characterState.PrestigeItemIcon;
        }

        private void ConfigureForTranscend()
        {
            title = Singleton<TranslateManager>.Instance.Get("upgrade_character_transcend_title", null);
            message = UpgradeCharacterPopupSettings.TranscendMessageFormat(characterId);

            isPrestige = false;

            newCharacterState.Rarity = characterState.Rarity + 1;
            newCharacterState.MaxLevel = characterState.TranscendInfo.NewMaxLevel;
            // The max prestige comes from the character the hero transcends into, since the new
            // rarity can have a different tier cap.
            newCharacterState.MaxPrestige = TaltaDor.DataModel.Model.Instance.GetMaxPrestigeForCharacter(characterState.NextTranscendCharacterId);
            costToUpgrade = characterState.TranscendInfo.CostToTranscend;
            currencyLeft = Singleton<SessionManager>.Instance.UserProfile.GetCurrency(characterState.TranscendItem.CurrencyId, false);
            currencySprite = characterState.TranscendItemIcon;
        }
    }

    public static void OpenPopup(CharacterId characterToUpgrade)
    {
        UpgradeCharacterModel popup = new UpgradeCharacterModel(characterToUpgrade);

        if (!popup.isValid) {
            return;
        }

        PopupManager.Show(popup);
    }

    public override void Start()
    {
        base.Start();

        _popupModel = sceneModel as UpgradeCharacterModel;

        _currentCharacterInfo.SetCharacter(_popupModel.characterState);
        _newCharacterInfo.SetCharacter(_popupModel.newCharacterState);

        _costLabel.text = _popupModel.costToUpgrade.ToString();
        _itemsLeftLabel.text = _popupModel.currencyLeft.ToString();
        _itemSprite.ChangeAsset(_popupModel.currencySprite);

        // The button is enabled whenever any item is owned, even if the count is below the cost.
        _upgradeButton.Enable(_popupModel.currencyLeft > 0);
    }

    private void OnCraftButton(GameObject sender)
    {
        Close();
        Singleton<SceneNavigationManager>.Instance.GoTo(SceneRegistry.Scene.MissionSideTab);
    }

    private void OnUpgradeButton(GameObject sender)
    {
        // Stays false until OnUpgradeFail or OnSubscreensFinished runs.
        _canClose = false;
        if (_popupModel.isPrestige) {
            UpgradeCharacterManager.PrestigeCharacter(_popupModel.characterId, OnPrestigeSuccess, OnUpgradeFail);
        } else {
            UpgradeCharacterManager.TranscendCharacter(_popupModel.characterId, OnTranscendSuccess, OnUpgradeFail);
        }
    }

    public override bool OnHardwareBackButton()
    {
        // Returning true consumes the back press even while closing is blocked, so it is not
        // passed on elsewhere.
        if (!_canClose) {
            return true;
        }

        Close();
        return true;
    }

    private void OnPrestigeSuccess(PrestigeResponse response)
    {
        Log.Info("Prestige SUCCESS!");
        if (response != null && response.UpdateCharacter != null) {

            if (frameRoot != null && frameRoot.gameObject != null) {
                // The popup frame is hidden rather than closed, so this controller stays alive to
                // receive OnSubscreensFinished after the celebration.
                frameRoot.gameObject.SetActive(false);
            }

            HeroUpgradeAnimationPopupController.OpenPopup(_popupModel.characterState, response.UpdateCharacter, OnSubscreensFinished, _popupModel.isPrestige);
        } else {
            OnSubscreensFinished();
        }
    }

    private void OnTranscendSuccess(TranscendResponse response)
    {
        Log.Info("Transcend SUCCESS!");
        if (response != null && response.UpdateCharacter != null) {

            if (frameRoot != null && frameRoot.gameObject != null) {
                frameRoot.gameObject.SetActive(false);
            }

            // Max prestige is filled in from local data before the celebration, because the
            // transcended character may have a new cap.
            response.UpdateCharacter.MaxPrestige = TaltaDor.DataModel.Model.Instance.GetMaxPrestigeForCharacter(response.UpdateCharacter.CharacterId);
            HeroUpgradeAnimationPopupController.OpenPopup(_popupModel.characterState, response.UpdateCharacter, OnSubscreensFinished, _popupModel.isPrestige);
        } else {
            OnSubscreensFinished();
        }
    }

    private void OnUpgradeFail(string error)
    {
        // Closing is allowed again, but the popup stays open after a failure.
        _canClose = true;
        Log.Error(error);
    }

    private void OnSubscreensFinished()
    {
        _canClose = true;
        Close();
    }
}
