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
      SkillState skillState;
      Skill skill;
      bool visibility = false;

      // The badge is hidden unless the id converts to a SkillState that resolves to a Skill;
      // otherwise visibility stays false and the sprite is left unchanged.
      if ((skillState = (SkillState)skillId) != null &&
          (skill = skillState.GetSkill()) != null)
      {
         // we hide the shared skill display if this skill belongs to this base character
         visibility = skill.defaultCharacterNameId != characterState.Character.nameId;
         _techBadgeIconProxy.ChangeAsset(skill.TechIconSprite);
      }

      // Runs on every call, so reconfiguring with an unknown id also hides a badge shown earlier.
      gameObject.SetActive(visibility);
   }
}
