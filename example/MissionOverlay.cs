// The mission overlay's level (CoreGameOverlay), as its scene file would hold it: the hero and skill button
// templates in their grids, the status line and the countdown, wired to a GUIOverlayController. The host
// registers it, as there are no scene files; the tests register the same.
using UnityEngine;

public static class MissionOverlay
{
    /// <summary>
    /// Maps the level name to Build; registering a second time replaces the first entry.
    /// </summary>
    public static void Register()
    {
        Application.levels["CoreGameOverlay"] = Build;
    }

    /// <summary>
    /// Creates a named object under parent and returns the component added to it, so callers reach
    /// the object through that component.
    /// </summary>
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static void Build()
    {
        var root = new GameObject("CoreGameOverlay");
        var hero = new GameObject("hero");
        // The templates are kept inactive, so the templates themselves are never shown.
        hero.SetActive(false);
        hero.transform.parent = Child<UIGrid>(root, "heroes").transform;
        hero.AddComponent<BoxCollider>();
        GUIHeroImp heroImp = hero.AddComponent<GUIHeroImp>();
        heroImp.avatar = Child<UISprite>(hero, "avatar").gameObject.AddComponent<UISpriteProxy>();
        heroImp.classIcon = Child<UISprite>(hero, "class").gameObject.AddComponent<UISpriteProxy>();
        heroImp.healthBar = Child<ComicRound>(hero, "health");
        heroImp.timerSprite = Child<UISprite>(hero, "timer");
        heroImp.timerLabel = Child<UILabel>(hero, "time");
        heroImp.deadSprite = Child<UISprite>(hero, "dead").gameObject;
        // The list holds the UISprite made by Child above, the same object that carries the
        // avatar's proxy.
        heroImp.disableList = new UIWidget[] { heroImp.avatar.GetComponent<UISprite>() };

        var skill = new GameObject("skill");
        skill.SetActive(false);
        skill.transform.parent = Child<UIGrid>(root, "skills").transform;
        skill.AddComponent<BoxCollider>();
        GUISkillImp skillImp = skill.AddComponent<GUISkillImp>();
        skillImp.avatar = Child<UISprite>(skill, "avatar").gameObject.AddComponent<UISpriteProxy>();
        skillImp.timer = Child<UILabel>(skill, "time");
        skillImp.healthBar = Child<ComicRound>(skill, "ring");
        skillImp.border = Child<UISprite>(skill, "border").gameObject;
        skillImp.cover = Child<UISprite>(skill, "cover");
        skillImp.disableList = new UIWidget[] { skillImp.avatar.GetComponent<UISprite>() };

        // The controller is added after both templates are complete and is handed them together
        // with its labels.
        GUIOverlayController overlay = root.AddComponent<GUIOverlayController>();
        overlay.heroTemplate = hero;
        overlay.skillTemplate = skill;
        overlay.missionStatus = Child<UILabel>(root, "status");
        overlay.countdownText = Child<UILabel>(root, "countdown");
        overlay.stopwatchIcon = Child<UISprite>(root, "stopwatch");
        overlay.spectatorText = Child<UILabel>(root, "spectator");
    }
}
