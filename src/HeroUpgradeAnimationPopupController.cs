/*
 * Plays a hero upgrade animation and then hands off to the summary popup. OpenPopup packs the old
 * and upgraded states, the completion callback and the prestige flag into a Model, which
 * PopupManager shows. When StartupManager calls StartImpl, it reads that model back, shows the
 * upgraded character and runs AnimationRoutine. The routine plays the star tweens, fires the
 * particle effects and calls Close. Close opens HeroUpgradeSummaryPopupController with the same
 * data, so the callback is passed on rather than invoked here.
 */
using System;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
using TaltaDor.Profile;

public class HeroUpgradeAnimationPopupController : MyStandardPopup
{
	private class Model : StandardPopupDataModel
	{
		public CharacterState characterState;
		public CharacterState oldCharacterState;
		public Action onCompleteCallback;
		public bool isPrestige;
		
		public Model(CharacterState oldCharacter, CharacterState upgradedCharacter, Action onComplete, bool isPrestigePopup)
		{
			this.scene = SceneRegistry.Scene.HeroUpgradeAnimationPopupScene; 
			this.restrictToOne = true;
			this.onCompleteCallback = onComplete;
			this.isPrestige = isPrestigePopup;
			this.oldCharacterState = oldCharacter;
			this.characterState = upgradedCharacter;
		}
	}

	[SerializeField]
	float _effectCharacterDelay = 1.0f;
	[SerializeField]
	private CharacterInfoDisplay _modelDisplay;
    [SerializeField]
    private PositionTween _starContainerPositionTween;
    [SerializeField]
    private ParticleSystem[] _upgradeVfxList;
    [SerializeField]
    private ParticleSystemEmitter _glitterVfx;
    [SerializeField]
    private float _endDelay;

	private StarAnimController[] _starTweens;
	private Model _popupModel;

    public static void OpenPopup(CharacterState oldCharacter, CharacterState upgradedCharacter, Action onComplete, bool isPrestige)
    {
		var popupModel = new Model(oldCharacter, upgradedCharacter, onComplete, isPrestige);
        PopupManager.Show(popupModel);        
    }

    public override void Start()
    {
        // base.Start is not called here; it runs inside StartImpl only when StartupManager invokes
        // the callback.
        Singleton<StartupManager>.Instance.Callback(StartImpl);
    }

    void StartImpl()
    {
        base.Start();

		// sceneModel must be the Model built by OpenPopup, because the next lines dereference it.
		_popupModel = sceneModel as Model;

		this._modelDisplay.SetCharacter(_popupModel.characterState);
		// Each StarAnimController under the rarity icons gets its own step in AnimationRoutine, in
		// hierarchy order.
		_starTweens = this._modelDisplay.suitRarityIcons.GetComponentsInChildren<StarAnimController>();

		this.StartCoroutine(AnimationRoutine());
    }

    public override void Close()
    {
        base.Close();
		// Runs after base.Close and forwards the unchanged data, so the summary popup is the one
		// that invokes the callback.
		HeroUpgradeSummaryPopupController.OpenPopup(_popupModel.oldCharacterState, _popupModel.characterState, _popupModel.onCompleteCallback, _popupModel.isPrestige);
    }

    IEnumerator AnimationRoutine()
	{
        float curTime = 0f;

        Sequence seq = new Sequence();
        // Sequence.Insert returns the sequence's new duration, and that value becomes the next
        // start time, so the tweens play back to back. For example, a 0.5 s slide is followed by
        // 0.3 s stars that start at 0.5 s and 0.8 s.
        curTime = seq.Insert(curTime, _starContainerPositionTween.Tween());

        foreach(var starTween in _starTweens)
        {
            curTime = seq.Insert(curTime, starTween.Sequence());
        }
        
        seq.Play();
        // No particles start until the whole slide and star sequence has finished.
        yield return this.StartCoroutine(seq.WaitForCompletion());

        _glitterVfx.Emit();

        yield return new WaitForSeconds(_effectCharacterDelay);

        foreach(var vfx in _upgradeVfxList)
        {
            // Passing true also plays each system's child particle systems.
            vfx.Play(true);
        }

        yield return new WaitForSeconds(_endDelay);

        // Ends the animation after _endDelay, which opens the summary popup.
        Close();
	}
}
