/*
 * Shows a hero's stats before and after a prestige or transcend upgrade, then runs the caller's
 * completion callback. OpenPopup wraps both states, the callback and the prestige flag in a Model
 * that also carries a translated title and message, and PopupManager shows it. StartImpl, run
 * through StartupManager, reads the model back from sceneModel and fills the old and new stats
 * displays. The close button and the hardware back button both go through Close, which invokes the
 * callback if one was supplied.
 */
using UnityEngine;
using TaltaDor.Profile;
using System;

public class HeroUpgradeSummaryPopupController : MyStandardPopup
{
    private class Model : StandardPopupDataModel
    {
        public CharacterState oldCharacterState;
        public CharacterState newCharacterState;

        public Action onCompleteCallback;
        public bool isPrestige;

        public Model(CharacterState oldCharacter, CharacterState newCharacter, Action onComplete, bool isPrestigePopup)
        {
            this.scene = SceneRegistry.Scene.HeroUpgradeSummaryPopupScene;
            this.restrictToOne = true;

            this.onCompleteCallback = onComplete;
            this.isPrestige = isPrestigePopup;

            // The prestige flag selects the prestige translation keys, and every other upgrade
            // uses the transcend keys.
            if(isPrestige)
            {
                this.title = Singleton<TranslateManager>.Instance.Get("hero_prestige_summary_title");
                this.message = Singleton<TranslateManager>.Instance.Get("hero_prestige_summary_message");
            }
            else
            {
                this.title = Singleton<TranslateManager>.Instance.Get("hero_transcend_summary_title");
                this.message = Singleton<TranslateManager>.Instance.Get("hero_transcend_summary_message");
            }

            this.oldCharacterState = oldCharacter;
            this.newCharacterState = newCharacter;
        }
    }

    [SerializeField]
    private CharacterInfoDisplay _oldStatsInfo;
    [SerializeField]
    private CharacterInfoDisplay _newStatsInfo;
	[SerializeField]
	private GameObject _prestigeBoostDisplayObject;

    private Model _popupModel;

    public static void OpenPopup(CharacterState oldCharacterState, CharacterState newCharacterState, Action onComplete, bool isPrestige)
    {
        var model = new Model(oldCharacterState, newCharacterState, onComplete, isPrestige);
        PopupManager.Show(model);
    }

    public override void Start()
    {
        Singleton<StartupManager>.Instance.Callback(StartImpl);
    }

    void StartImpl()
    {
        // Base setup is deferred to this point, so sceneModel is read only after StartupManager
        // runs this method.
        base.Start();
        _popupModel = sceneModel as Model;

        this._oldStatsInfo.SetCharacter(_popupModel.oldCharacterState);
        this._newStatsInfo.SetCharacter(_popupModel.newCharacterState);
    }

    public override void Close()
    {
        base.Close();
        // The callback runs after base.Close, and a null callback is simply skipped.
        if(_popupModel.onCompleteCallback != null)
        {
            _popupModel.onCompleteCallback();
        }
    }

	/// <summary>
	/// The sender is ignored, so this closes the popup exactly as the back button does.
	/// </summary>
	private void OnCloseButton(GameObject sender)
	{
		this.Close();
	}

	public override bool OnHardwareBackButton()
	{
		this.Close();
		// Returning true reports that this popup handled the back press.
		return true;
	}
}
