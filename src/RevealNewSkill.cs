/*
 * Presents a skill won from a gacha reward. SetReward fills the skill info display, picks a rarity
 * flair and, when on screen, shows an old-versus-new comparison for a skill level-up or a rarity
 * increase. The chosen flair is only switched on after the page flip completes. Continuing happens
 * either automatically in OnReadyToContinue or through AllowContinue, as set by a per-situation
 * flag. Reset hides the flairs and both comparison panels and clears the reward.
 */
using UnityEngine;
using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Profile;
using TaltaDor.Communication;
using System.Collections.Generic;

public class RevealNewSkill : RevealSubcontroller
{
    [SerializeField] private SkillInfoDisplay _skillDisplay;
    [SerializeField] private bool _waitForUser;
    [SerializeField] private GameObject[] _flairs;
    GameObject _curFlair = null;

    [SerializeField] private SwitchGameObjects _situationStart;
    /// <summary>
    /// Indexed by the integer value of RewardSituation, so it needs an entry for each situation
    /// value that can reach SetReward.
    /// </summary>
    [SerializeField] private bool[] _doAutoContinue;
    [SerializeField] private GameObject[] _hideOnContinue;

    [SerializeField] private SkillDiffDisplay _newSkillRarityDisplay;
    [SerializeField] private SkillDiffDisplay _dupeSkillDisplay;
	
	Skill _skill;

    Reward _reward;
	
    public override void Reset()
    {
        _reward = null;
    
        foreach (GameObject flair in _flairs)
            flair.SetActive(false);
        
        _newSkillRarityDisplay.gameObject.SetActive(false);
        _dupeSkillDisplay.gameObject.SetActive(false);
        
        base.Reset();
    }
	
	public override void SetReward(GachaRewards allRewards, Reward reward, bool onscreen)
	{
        this.LogDebug("SetReward(onscreen={0})", onscreen);
    
		var trans = TranslateScene.Instance;
		
		if (trans == null)
		{
			this.LogError("Translate missing!");
			return;
		}
		
		var model = Model.Instance;
		
		if (model == null)
		{
			this.LogError("Database missing!");
			return;
		}
	
		// Uses the state carried by the reward, and otherwise falls back to converting the reward
		// id.
		var skill = reward.SkillState ?? (SkillState)reward.RewardId;
		
		if (skill == null)
		{
			this.LogError("Skill {0} not found!", reward.RewardId);
			return;
		}
		
        _reward = reward;
        // Rarity counts from 1, and values past the end of the array clamp to the last flair: with
        // 3 flairs, rarity 1 picks index 0 and rarity 5 picks index min(2, 4) = 2.
        _curFlair = _flairs[Mathf.Min(_flairs.Length - 1, (int)skill.GetRarity() - 1)];
    
		List<string> matchedCharacters; //if found add to skill info display (can be null)
		if (!allRewards.SkillToCharacters.TryGetValue(reward.RewardId, out matchedCharacters))
			matchedCharacters = null;
		_skillDisplay.SetSkill(skill, SessionManager.Instance.UserProfile, matchedCharacters);
		
        var situation = reward.MainSituation;
        
        this.LogDebug("situation={0}", situation);
        
        if (onscreen)
        {
            switch (situation)
            {
            case RewardSituation.SkillLevelUp:
                // The old state comes from the cached profile and the new one from the reward, so
                // the panel can compare them.
                var oldState = SessionManager.Instance.GetCachedProfile().Skills[skill.SkillId];
                var newState = reward.SkillState;
            
                _dupeSkillDisplay.gameObject.SetActive(true);
                _dupeSkillDisplay.SetSkill(oldState, newState);
                break;
                
            case RewardSituation.SkillRarityIncrease:
                var baseOldState = SessionManager.Instance.GetCachedProfile().Skills[skill.SkillId];
                var baseNewState = reward.SkillState;
    
                _newSkillRarityDisplay.gameObject.SetActive(true);
                _newSkillRarityDisplay.SetSkill(baseOldState, baseNewState);
                break;
            }
        }
        
        // Set whether or not the reward is on screen.
        _waitForUser = !_doAutoContinue[(int)situation];
        
        this.LogDebug("waitForUser={0}", _waitForUser);
	}
    
    public override void OnPageFlipComplete()
    {
        if (_curFlair != null)
            _curFlair.SetActive(true);
            
        base.OnPageFlipComplete();
    }
    
    public override void OnReadyToContinue()
    {
        // When waiting for the user, continuing is left to AllowContinue.
        if (!_waitForUser)
            allowContinue = true;
    }
    
    public void AllowContinue()
    {
        allowContinue = true;
        
        // Null entries are skipped.
        foreach (GameObject go in _hideOnContinue)
            if (go != null)
                go.SetActive(false);
    }
}
