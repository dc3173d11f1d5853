using System.Linq;
using GalleniaScreens;
using TaltaDor;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// Shows the tech badge of a skill that a character uses without it coming from its own tech tree.
/// If the character already knows the skill as its default character, this will remain hidden.
/// </summary>
public class SharedSkillStateDisplay : MonoBehaviour
{
   [SerializeField] UISpriteProxy _techBadgeIconProxy;

   public void Configure(CharacterState characterState, string skillId)
   {
      SkillState ss;
      Skill s;
      bool visibility = false;

      // The badge is hidden unless the id converts to a SkillState that resolves to a Skill;
      // otherwise visibility stays false and the sprite is left unchanged.
      if ((ss = (SkillState)skillId) != null &&
          (s = ss.GetSkill()) != null)
      {
         // we hide the shared skill display if this skill belongs to this base character
         visibility = s.defaultCharacterNameId != characterState.Character.nameId;
         _techBadgeIconProxy.ChangeAsset(s.TechIconSprite);
      }

      // Runs on every call, so reconfiguring with an unknown id also hides a badge shown earlier.
      gameObject.SetActive(visibility);
   }
}
