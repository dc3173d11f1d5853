/*
 * Shows a popup describing one skill: after the startup manager's callback fires, it fetches the
 * skill's repository entry, fills the info display and background icon, and shows or hides the
 * recruit button. It subscribes to the entry's Changed event so that valid suits refresh, and
 * unsubscribes on destroy.
 */
using UnityEngine;
using TaltaDor.Profile;

public class SkillDetailsController : MyStandardPopup
{
    new public class Model : MyStandardPopup.Model
    {
        public readonly SkillState skillState;
        public readonly Profile player;
        public readonly bool showRecruit;

        public Model(SkillState skillState, Profile player = null, bool showRecruit = true)
        {
            this.scene = SceneRegistry.Scene.SkillDetails;
            this.skillState = skillState;
            this.player = player;
            this.showRecruit = showRecruit;
        }
    }

    /// <summary>
    /// Yields null when sceneModel is not this popup's Model type.
    /// </summary>
    new private Model model { get { return sceneModel as Model; } }

    [SerializeField] private SkillInfoDisplay _skillInfo;
    [SerializeField] private UISpriteProxy _backgroundSprite;

    [SerializeField]
    private ButtonController _recruitButton;

    private SkillRepository.Entry _entry;

    public override void Start()
    {
        base.Start();
        Singleton<StartupManager>.Instance.Callback(() =>
        {
            _entry = Singleton<SessionManager>.Instance.skillRepository.Get(model.skillState.SkillId);
            // Paired with the unsubscribe in OnDestroy so the entry keeps no handler on a
            // destroyed popup.
            _entry.Changed += HandleEntryChanged;
            _skillInfo.SetSkill(model.skillState, model.player, _entry.Suits);
            _backgroundSprite.ChangeAsset(model.skillState.GetSkill().IconSprite);
            // The recruit button field may be left unassigned.
            if ( _recruitButton != null ) _recruitButton.gameObject.SetActive(model.showRecruit);
        });
    }

    void OnDestroy()
    {
        // _entry is still null if the popup is destroyed before the startup callback runs.
        if (_entry != null)
        {
            _entry.Changed -= HandleEntryChanged;
        }
        _entry = null;
    }

    void HandleEntryChanged(SkillRepository.Entry entry)
    {
        _skillInfo.SetValidSuits(model.player, entry.Suits);
    }

    public void OnRecruit()
    {
        // Closes this popup, then opens the premium store tab.
        Close();
        Singleton<SceneNavigationManager>.Instance.GoTo(SceneRegistry.Scene.StorePremiumTab);
    }
}
