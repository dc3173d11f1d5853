using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TaltaDor;
using TaltaDor.DataModel;
using TaltaDor.Profile;
using GalleniaScreens;
using UnityEngine;

/// <summary>
/// UI component that allows the caller to construct a list of characters
/// filtered / sorted in various way.
/// </summary>
public class ValidSuits : MonoBehaviour
{
   /// <summary>
   /// Where the items are packed.
   /// </summary>
   [SerializeField]
   private UIGrid _grid;

   /// <summary>
   /// Prototype for character items.
   /// </summary>
   [SerializeField]
   private GameObject _template;

   /// <summary>
   /// Number of slots in the grid. -1 is whatever is in the list.
   /// </summary>
   [SerializeField]
   private int _capacity = -1;

   /// <summary>
   /// If true, the skill's default character will not be shown.
   /// </summary>
   [SerializeField]
   private bool _filterOutOwner;

   /// <summary>
   /// When set, characters that differ only by their _r rarity suffix are listed once, keeping the
   /// first one seen.
   /// </summary>
   [SerializeField]
   private bool _filterOutRarityDuplicates = true;

   /// <summary>
   /// If you want to gray out characters you don't have, set this value between 0 and 1.
   /// </summary>
   [SerializeField]
   private float _ownedAlpha = 1.0f;

   /// <summary>
   /// Alpha applied to every UISprite under an item whose character the player has not unlocked at
   /// any rarity.
   /// </summary>
   [SerializeField]
   private float _notOwnedAlpha = 0.5f;
   
   /// <summary>
   /// Template should be disabled. We'll instantiate it to setup items.
   /// </summary>
   private void Awake()
   {
      _template.SetActive(false);
   }

   /// <summary>
   /// Arguments allow us to filter and sort items based on ownership / skill.
   /// </summary>
   /// <param name="player">Used for ownership filter and sorting.</param>
   /// <param name="skill">Used when filtering and sorting.</param>
   /// <param name="characters">Useful for constructing before, after comparisons.</param>
   public void Setup(Profile player, Skill skill, IEnumerable<string> characters)
   {
      _grid.enabled = true;

      foreach (Transform child in _grid.GetChildList())
      {
         DestroyImmediate(child.gameObject);
      }

	   // Any() enumerates the sequence once here, and it is enumerated again below, so a one-shot
	   // sequence would arrive empty.
	   if (characters == null || !characters.Any())
	   {
		   Log.Warning("qqq character list is null or empty - can't highlight anybody");
		   return;
	   }

      // use filtering and sorting maybe
	   IEnumerable<string> transformed = (_capacity >= 0)
		   ? SortItems(player, skill, characters).Take(_capacity)
		   : SortItems(player, skill, characters);
      
      // configure the list
	   int counter = 0;
      foreach (var characterId in transformed)
      {
	      // Ownership ignores rarity, as the sort does.
	      bool owned = player != null && player.HasUnlockedCharacterAnyRarity((CharacterId)characterId);
         SetupItem(counter++, characterId, owned);
      }

      _grid.Reposition();
   }

   /// <summary>
   /// Applied a filter and sorting to character ids.
   /// </summary>
   /// <param name="player">Who to sort for.</param>
   /// <param name="skill">What is currently being displayed.</param>
   /// <param name="characters">User may want to filter/sort.</param>
   /// <returns>Transformed enumerable.</returns>
   private IEnumerable<string> SortItems(Profile player, Skill skill, IEnumerable<string> characters)
   {
      // maybe we can hide the skin owner for this character
      if (skill != null && _filterOutOwner)
      {
         // Exact string match, so the same character at another rarity still passes this filter.
         characters = characters.Where(c => c != skill.DefaultCharacterId);
      }

      if (_filterOutRarityDuplicates)
      {
         // Distinct runs after the owner filter, so the removed id cannot be the copy that is
         // kept.
         characters = characters.Distinct(_characterIdComparer);
      }

      // can't sort without being in the context of a player.
      if (player == null)
      {
         return characters;
      }

      string skillOwner = null;
      if (skill != null)
      {
         int rarity = 0;
         // Strips the rarity so the owner matches every rarity of that character, e.g. "hshs_r90"
         // gives "hshs".
         CharacterIdComparer.Extract(skill.DefaultCharacterId, out skillOwner, out rarity);
      }
      return characters.OrderByDescending(c =>
      {
         // priorities to items that match skill owner - skill belongs to that character
         if (skill != null)
         {
            string charId = null;
            int charRarity = 0;

            CharacterIdComparer.Extract(c, out charId, out charRarity);
            if (charId == skillOwner)
            {
               // Ranks are 100 for the skill owner, 10 for a character owned at any rarity, 1
               // otherwise. The sort is stable, so ties keep their input order.
               return 100;
            }
         }

         // next priority to players characters
         return player.HasUnlockedCharacterAnyRarity((CharacterId)c) ? 10 : 1;
      });
   }

   /// <summary>
   /// Add a character to the list.
   /// </summary>
   /// <param name="characterId">What character to show.</param>
   /// <param name="index">Useful for tree naming.</param>
   /// <returns></returns>
   private GameObject SetupItem(int index, string characterId, bool owned)
   {
      GameObject go = _grid.gameObject.InstantiateAsChild(_template);
      go.name = string.Format("item{0:00}", index);
      go.SetActive(true);
		
		CharacterSkin skin;
		// A character with no skin entry gets an item with the template's art and alpha unchanged.
		if (!Model.Instance.Skins.TryGetValue(characterId, out skin))
		{
			return go;
		}

      // Takes the first UISpriteProxy in depth-first order, so the background has to come before
      // any other proxy in the template.
      UISpriteProxy bgSprite = go.GetComponentInChildren<UISpriteProxy>();
		bgSprite.ChangeAsset(skin.Icon);

      UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
      foreach (var sprite in sprites)
      {
         // Children that are inactive are skipped by GetComponentsInChildren, so they keep their
         // alpha.
         sprite.alpha = owned ? _ownedAlpha : _notOwnedAlpha;
      }

		return go;
   }
   
   
   private static readonly CharacterIdComparer _characterIdComparer = new CharacterIdComparer();

   /// <summary>
   /// Allow us to compare and organize characters without regard to rarity.
   /// </summary>
   private class CharacterIdComparer : IEqualityComparer<string>
   {
      /// <summary>
      /// The greedy (.*) binds to the last "_r&lt;digits&gt;", e.g. "a_r2_r90" gives "a_r2" and 90.
      /// A suffix does not have to end the string.
      /// </summary>
      private static readonly Regex _regex = new Regex(@"(.*)(?:_r(\d+))");

      /// <summary>
      /// Decompose id.
      /// </summary>
      /// <param name="characterIdWithRarity">hshs_r90</param>
      /// <param name="characterId">hshs</param>
      /// <param name="rarity">90</param>
      public static void Extract(string characterIdWithRarity, out string characterId, out int rarity)
      {
         Match match = _regex.Match(characterIdWithRarity);
         if (!match.Success)
         {
            characterId = characterIdWithRarity;
            rarity = 1;
            return;
         }

         characterId = match.Groups[1].Value;
         // A digit run too large for int fails TryParse, and the rarity falls back to 1.
         if (!Int32.TryParse(match.Groups[2].Value, out rarity))
         {
            rarity = 1;
         }
      }

      public bool Equals(string x, string y)
      {
         string characterX;
         int rarityX;
         Extract(x, out characterX, out rarityX);

         string characterY;
         int rarityY;
         Extract(y, out characterY, out rarityY);

         // Equality ignores rarity, which keeps it consistent with GetHashCode using only the
         // character part.
         return String.Equals(characterX, characterY);
      }

      public int GetHashCode(string value)
      {
         string character;
         int rarity;
         Extract(value, out character, out rarity);

         return character.GetHashCode();
      }
   }
}
