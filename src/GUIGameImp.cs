using System.Collections;
using System.Linq;
using TaltaDor.Game;
using UnityEngine;

/// <summary>
/// The mission's GUI, as the mission's scene holds it: it asks the player what to do when the squad
/// falls, shows the mission's result, and hands the rest to the overlay (GUIOverlayController).
/// </summary>
public class GUIGameImp : GUIGameInterface
{
    public static GUIGameImp Instance { get; private set; }

    public bool missionCompleted;

    private Promise<LocalPlayerAnswer> deathAnswer;
    private StandardPopupDataModel deathPopup;

    void Awake()
    {
        Instance = this;
    }

    IEnumerator Start()
    {
        return GUIOverlayController.Load();
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void BeginPlay()
    {
        missionCompleted = false;
        if (deathPopup != null)
            PopupManager.Hide(deathPopup);
        Log.Info("Play begins");
    }

    // Asks whether to revive the squad for battle energy or to watch; Timeout once the longest wait is over.
    public override Future<LocalPlayerAnswer> LocalPlayerDied(float defaultSecondsToWait, float maxSecondsToWait)
    {
        var answer = new Promise<LocalPlayerAnswer>();
        deathAnswer = answer;
        deathPopup = Modals.NoYes("squad_defeated", () => Answer(answer, LocalPlayerAnswer.Revive1BE), () => Answer(answer, LocalPlayerAnswer.Observe));
        PopupManager.Show(deathPopup);
        StartCoroutine(AnswerTimeout(answer, maxSecondsToWait));
        return answer;
    }

    private IEnumerator AnswerTimeout(Promise<LocalPlayerAnswer> answer, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (answer != deathAnswer)
            yield break;
        PopupManager.Hide(deathPopup);
        Answer(answer, LocalPlayerAnswer.Timeout);
    }

    private void Answer(Promise<LocalPlayerAnswer> answer, LocalPlayerAnswer value)
    {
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
        PopupManager.Show(Modals.One(situation.Success ? "mission_victory" : "mission_failure", () => SceneHelper.PopToScene(SceneRegistry.Scene.Default)));
    }

    public override GUIEntityInterface AddEntity(IntentEntity target)
    {
        return null;
    }

    public override void RemoveEntity(IntentEntity target, GameObject guiObject)
    {
        if (guiObject != null)
            Destroy(guiObject);
    }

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
        if (Overlay != null)
            Overlay.SetStatusLine(message);
    }
}
