/*
 * Builds and updates the mission HUD from entity events: each local-player entity that
 * EntityManager creates gets a hero button wired to its stamina and skill events. The first such
 * hero, or whichever one the player picks later, has its skills laid out as buttons. Skill
 * cooldowns are read from the skill stats in the player's profile. A squad defeat opens a yes/no
 * popup backed by a promise that is answered once, either by a click or by the timeout coroutine.
 * All overlay work goes through GUIOverlayController.Instance, which Start loads, and while it is
 * absent the forwarding calls do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TaltaDor.DataModel;
using TaltaDor.Game;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// The mission's GUI, as the mission's scene holds it: it asks the player what to do when the squad
/// falls, shows the mission's result, and hands the rest to the overlay (GUIOverlayController): a button for
/// each hero of the squad and the chosen hero's skill buttons, kept up with the entities' stamina and skills.
/// </summary>
public class GUIGameImp : GUIGameInterface
{
    public static GUIGameImp Instance { get; private set; }

    public bool missionCompleted;

    /// <summary>
    /// The promise still waiting for an answer, with its popup; both are null once it is answered.
    /// </summary>
    private Promise<LocalPlayerAnswer> deathAnswer;
    private StandardPopupDataModel deathPopup;

    private readonly List<GUISkillInterface> skillButtons = new List<GUISkillInterface>();
    /// <summary>
    /// The profile state of the character whose skills are shown; null when the profile lacks that
    /// character.
    /// </summary>
    private CharacterState chosenState;
    /// <summary>
    /// Counts hero buttons made, so that only the first hero's skills are shown automatically.
    /// </summary>
    private int heroCount;

    void Awake()
    {
        Instance = this;
        // Subscribing in Awake means entities created before this runs get no button.
        EntityManager.Instance.EntityCreated += AddSquadHero;
    }

    // A hero of the local player's squad gets a button; the first one's skills show.
    private void AddSquadHero(short entityId, IntentEntity entity)
    {
        if (!entity.isLocalPlayer)
            return;
        GUIHeroInterface hero = AddHero();
        // A null means the overlay is not loaded yet; the entity then gets no button.
        if (hero == null)
            return;
        Log.Info("Hero button for entity {0} ({1})", entityId, entity.skinId);
        hero.SetEntityId(entityId);
        hero.SetSkinId(entity.skinId);
        hero.StartPlay();
        hero.SetHealth(entity.stamina, entity.maxStamina);
        hero.HeroChosen += GameManager.Instance.OnHeroChosen;
        // Picking a hero both informs GameManager and rebuilds the skill row for that entity.
        hero.HeroChosen += sender => ShowSkills(entity);
        entity.StaminaChanged += (sender, old, now, max) => { if (hero != null) hero.SetHealth(now, max); };
        entity.SkillActivated += StartCooldown;
        if (++heroCount == 1)
            ShowSkills(entity);
    }

    private void ShowSkills(IntentEntity hero)
    {
        // Overlay buttons and the local list are emptied first, so switching heroes never stacks
        // rows.
        ClearSkills();
        skillButtons.Clear();
        GameManager.Instance.chosenHeroId = hero.entityId;
        CharacterSkin skin;
        if (!Model.Instance.TryGetSkin(hero.skinId, out skin))
            return;
        // chosenState stays null when the character is missing, and StartCooldown then does
        // nothing.
        SessionManager.Instance.UserProfile.Characters.TryGetValue(skin.CharacterId, out chosenState);
        foreach (string skillId in skin.SkillIds)
        {
            GUISkillInterface button = AddSkill();
            // Without an overlay, the remaining skills get no buttons.
            if (button == null)
                return;
            Log.Info("Skill button {0} for entity {1}", skillId, hero.entityId);
            button.SetSkillId(skillId);
            button.SetCharacterState(chosenState);
            button.StartPlay();
            button.SkillChosen += GameManager.Instance.OnSkillChosen;
            skillButtons.Add(button);
        }
    }

    // The chosen hero's skill cools down for the Cooldown stat of its state in the player's profile.
    private void StartCooldown(IntentEntity sender, Skill skill)
    {
        // Only activations by the hero whose skills are on screen drive a timer.
        if (sender.entityId != GameManager.Instance.chosenHeroId || chosenState == null)
            return;
        foreach (GUISkillInterface button in skillButtons)
        {
            if (button == null || Model.Instance.Skills[button.GetSkillId()] != skill)
                continue;
            // Looks up the skill's state in the profile by its id; with no Cooldown stat the
            // button starts no timer.
            SkillState state = chosenState.Skills.FirstOrDefault(s => s.SkillId == button.GetSkillId());
            double seconds;
            if (state != null && state.Stats != null && state.Stats.TryGetValue(TaltaDor.Common.DisplayedSkillStat.Cooldown, out seconds))
            {
                Log.Info("Skill {0} cools down for {1} s", button.GetSkillId(), seconds);
                // Example: a Cooldown stat of 4.5 starts a 4.5 s timer from 0.
                button.StartTimer((float)seconds, 0);
            }
        }
    }

    IEnumerator Start()
    {
        // Returning the loader's enumerator makes Unity run Start as a coroutine until the overlay
        // has loaded.
        return GUIOverlayController.Load();
    }

    void OnDestroy()
    {
        // Unhooks from the manager; Instance is cleared only when it still refers to this object,
        // so a newer GUI keeps its registration.
        EntityManager manager = EntityManager.FindInstance();
        if (manager != null)
            manager.EntityCreated -= AddSquadHero;
        if (Instance == this)
            Instance = null;
    }

    public void BeginPlay()
    {
        missionCompleted = false;
        // Closes a death popup left open when play resumes.
        if (deathPopup != null)
            PopupManager.Hide(deathPopup);
        Log.Info("Play begins");
    }

    // Asks whether to revive the squad for battle energy or to watch; Timeout once the longest wait is over.
    public override Future<LocalPlayerAnswer> LocalPlayerDied(float defaultSecondsToWait, float maxSecondsToWait)
    {
        var answer = new Promise<LocalPlayerAnswer>();
        // Stored so that Answer and the timeout can tell whether this promise is still the one
        // waiting.
        deathAnswer = answer;
        // The first callback answers Revive1BE and the second Observe.
        deathPopup = Modals.NoYes("squad_defeated", () => Answer(answer, LocalPlayerAnswer.Revive1BE), () => Answer(answer, LocalPlayerAnswer.Observe));
        PopupManager.Show(deathPopup);
        StartCoroutine(AnswerTimeout(answer, maxSecondsToWait));
        return answer;
    }

    private IEnumerator AnswerTimeout(Promise<LocalPlayerAnswer> answer, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // A click already answered, or a newer death replaced this one, so the timeout does
        // nothing.
        if (answer != deathAnswer)
            yield break;
        PopupManager.Hide(deathPopup);
        Answer(answer, LocalPlayerAnswer.Timeout);
    }

    private void Answer(Promise<LocalPlayerAnswer> answer, LocalPlayerAnswer value)
    {
        // A promise is answered once: clearing the fields before Succeed makes a late click or a
        // timeout return here. Example: a click at 3 s with a 10 s wait succeeds, and the timeout
        // at 10 s finds deathAnswer null and stops.
        if (answer != deathAnswer)
            return;
        deathAnswer = null;
        deathPopup = null;
        answer.Succeed(value);
    }

    public override void ShowGameComplete(MissionEnds situation)
    {
        missionCompleted = true;
        Log.Info("Mission {0}: damage {1}, rewards {2}", situation.Success ? "won" : "lost",
            string.Join(", ", situation.DamageDone.Select(d => d.Key + ": " + d.Value).ToArray()),
            string.Join(", ", situation.MissionRewards.Select(r => r.Key + ": " + r.Value).ToArray()));
        // The only button leaves the mission for the default scene.
        PopupManager.Show(Modals.One(situation.Success ? "mission_victory" : "mission_failure", () => SceneHelper.PopToScene(SceneRegistry.Scene.Default)));
    }

    public override GUIEntityInterface AddEntity(IntentEntity target)
    {
        // Entities get no GUI of their own from here.
        return null;
    }

    public override void RemoveEntity(IntentEntity target, GameObject guiObject)
    {
        if (guiObject != null)
            Destroy(guiObject);
    }

    /// <summary>
    /// Read on every call, because the overlay instance can appear after this object starts.
    /// </summary>
    private static GUIOverlayController Overlay
    {
        get { return GUIOverlayController.Instance; }
    }

    public override GUIHeroInterface AddHero()
    {
        return Overlay != null ? Overlay.AddHero() : null;
    }

    public override void ForceHero(GUIHeroInterface newHero)
    {
        if (Overlay != null)
            Overlay.ForceHero(newHero);
    }

    public override GUISkillInterface AddSkill()
    {
        return Overlay != null ? Overlay.AddSkill() : null;
    }

    public override void ClearSkills()
    {
        if (Overlay != null)
            Overlay.ClearSkills();
    }

    public override void SetMissionProgress(float proportion)
    {
        if (Overlay != null)
            Overlay.SetMissionProgress(proportion);
    }

    public override void SetMissionTimeLeft(long seconds)
    {
        if (Overlay != null)
            Overlay.SetMissionTimeLeft(seconds);
    }

    public override void SetStatusLine(string message)
    {
        Log.Info("Status: {0}", message);
        if (Overlay != null)
            Overlay.SetStatusLine(message);
    }
}
