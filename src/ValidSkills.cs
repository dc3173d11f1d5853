using System;
using System.Collections.Generic;
using System.Linq;
using TaltaDor;
using TaltaDor.DataModel;
using GalleniaScreens;
using UnityEngine;
using TaltaDor.Profile;

/// <summary>
/// UI component that allows the caller to construct a list of skills
/// filtered / sorted in various way.
/// </summary>
public class ValidSkills : MonoBehaviour
{
   /// <summary>
   /// Where the skills are packed.
   /// </summary>
   [SerializeField]
   private UIGrid _grid;

   /// <summary>
   /// Prototype for skill items.
   /// </summary>
   [SerializeField]
   private GameObject _template;

   /// <summary>
   /// Number of slots in the grid. -1 is whatever is in the list.
   /// </summary>
   [SerializeField]
   private int _capacity = -1;

   /// <summary>
   /// When set, only skills in the current skin are listed, and every item is shown disabled rather
   /// than highlighted.
   /// </summary>
   [SerializeField]
   private bool _filterOutSkinSkills;
   
   /// <summary>
   /// The player whose characters should be respected.
   /// </summary>
   private Profile _player;

   /// <summary>
   /// Child items.
   /// </summary>
   private HashSet<SkillInfoDisplay> _items;

   /// <summary>
   /// Template should be disabled. We'll instantiate it to setup skills.
   /// </summary>
   private void Awake()
   {
      _template.SetActive(false);
      _items = new HashSet<SkillInfoDisplay>();
   }

   /// <summary>
   /// Arguments allow us to filter and sort skills based on ownership and
   /// the applicable skills in the current skin.
   /// </summary>
   /// <param name="player">List of characters is used as filter.</param>
   /// <param name="skin">Used to filter and sort skills.</param>
   /// <param name="skills">List of skills to consider.</param>
   public void Setup(Profile player, CharacterSkin skin, IEnumerable<SkillState> skills)
   {
      // Children are destroyed before the player and skill checks, so a null skill list leaves the
      // grid empty.
      _grid.enabled = true;

      foreach (Transform child in _grid.GetChildList())
      {
         // Destroyed at once, so the old items are gone before the new ones are laid out.
         DestroyImmediate(child.gameObject);
      }

      _player = player;

      // did you pass skills?
      if (skills == null)
      {
         // _player has already been updated, so a later details popup uses the new player even
         // when nothing is listed.
         return;
      }

	   // filter out an arbitrary number
	   IEnumerable<SkillState> displayedSkills = (_capacity >= 0)
         ? SortItems(_player, skin, skills).Take(_capacity)
         : SortItems(_player, skin, skills);

      // configure the list
	   int counter = 0;
      foreach (var skillState in displayedSkills)
      {
         // The flag drives SetEnabled: skills granted by the current skin show as active, all
         // others as inactive.
         SetupItem(counter++, skillState, _filterOutSkinSkills ? false : skin != null && skin.SkillIds.Contains(skillState.SkillId));
      }

      // Reposition lays out the new items only, as the old children are already gone.
      _grid.Reposition();
   }

   /// <summary>
   /// Applied a filter and sorting to skill records.
   /// </summary>
   /// <param name="player">Who to sort for.</param>
   /// <param name="skin">What is currently being displayed.</param>
   /// <param name="skills">User may want to filter/sort.</param>
   /// <returns>Transformed enumerable.</returns>
   private IEnumerable<SkillState> SortItems(Profile player, CharacterSkin skin, IEnumerable<SkillState> skills)
   {
      // do we need to filter for skins?
      if (skin != null && _filterOutSkinSkills)
      {
         // With no skin this filter is skipped, so every skill passes even though
         // _filterOutSkinSkills is set.
         skills = skills.Where(s => skin.SkillIds.Contains(s.SkillId));
      }

      // can't sort without being in the context of a player.
      if (_player == null)
      {
         // Checks the _player field, which Setup assigns before calling, rather than the player
         // argument.
         return skills;
      }

      // current skin passives take priority
      return skills.OrderByDescending(s => (skin != null && skin.SkillIds.Contains(s.SkillId)) ? 100 : 1);
   }

   /// <summary>
   /// Add a skill to the list.
   /// </summary>
   /// <param name="index">Useful for tree naming.</param>
   /// <param name="skillState">What skill, and what state, to report.</param>
   /// <param name="skinSkill">Is this one of the current skin's application skills?</param>
   /// <returns></returns>
   private GameObject SetupItem(int index, SkillState skillState, bool skinSkill)
   {
      GameObject go = _grid.gameObject.InstantiateAsChild(_template);
      go.name = string.Format("item{0:00}", index);
      go.SetActive(true);

      SkillInfoDisplay info = go.GetComponent<SkillInfoDisplay>();
      if (info == null)
      {
         // Items without a SkillInfoDisplay still appear in the grid, but they are not tracked and
         // get no skill data.
         return go;
      }

      _items.Add(info);

      // use the active / not active setting to show that this skin provides passives.
      info.SetSkill(skillState, _player, null);
      info.SetEnabled(skinSkill);
      
      return go;
   }

   private void OnSkillDetails(GameObject sender)
   {
      // GetComponentInParent lets a click on any child of an item find that item's display.
      SkillInfoDisplay skillInfo = sender.GetComponentInParent<SkillInfoDisplay>();
      if (skillInfo == null)
      {
         this.LogError("SkillInfo not found!");
      }

      // Only displays created by SetupItem are accepted. A null skillInfo also fails this check
      // and returns.
      if (!_items.Contains(skillInfo))
      {
         this.LogError("Associated skill not found!");
         return;
      }

      PopupManager.Show(new SkillDetailsController.Model(skillInfo.skillState, _player, false));
   }
}
