/*
 * Supplies rows to a RowPool from a list of rewards. Initialize turns each Reward into a
 * LootRewardEntry that holds its list position and a row type chosen from the reward type, and it
 * refreshes the pool before and after building the list. RowForIndex then asks the pool for a row
 * instance of that type and fills its RewardsEntry as a suit, as a skill, or otherwise as a
 * currency line with a translated title and description.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using TaltaDor.Profile;
using TaltaDor.DataModel;

public class LootRewardsRowPoolManager : MonoBehaviour, RowPool.DataSource
{
	public RowPool rowPool
	{
		get
		{
			return _rowPool;
		}
	}

	private readonly List<LootRewardEntry> _lootRewardEntries = new List<LootRewardEntry>();

	[SerializeField]
	private RowPool _rowPool;

	/// <summary>
	/// The entry list is cleared before the null-pool check, so a failed or empty call leaves no
	/// stale entries behind.
	/// </summary>
	public void Initialize(List<Reward> loots)
	{
		_lootRewardEntries.Clear();

		if (_rowPool == null)
		{
			this.LogError("{0} can't initialize null RowPool", name);
			return;
		}

		// This refresh runs after clearing, so the pool is rebuilt from an empty list even when
		// the method returns early below.
		_rowPool.Refresh();

		if (loots == null || loots.Count == 0)
		{
			this.LogDebug("{0} loot list is empty", name);
			return;
		}

		// Position of the reward in loots, stored as sourceIndex; 0 for the first reward.
		int index = 0;
		foreach (Reward reward in loots)
		{
			this.LogDebug("Loot Type: {0}", reward.RewardType);
			this.LogDebug("Id: {0}", reward.RewardId);
			this.LogDebug("Value: {0}", reward.RewardValue);

			var newLootRewardEntry = new LootRewardEntry();
			newLootRewardEntry.sourceIndex = index;
			newLootRewardEntry.reward = reward;

			switch (reward.RewardType)
			{
				case RewardType.Currency:
					newLootRewardEntry.type = LootRewardEntryType.Currency;
					break;
				case RewardType.CurrencyItem:
					newLootRewardEntry.type = LootRewardEntryType.CurrencyItem;
					break;
				case RewardType.Suit:
					newLootRewardEntry.type = LootRewardEntryType.Suit;
					break;
				case RewardType.XpCharacterItem:
					newLootRewardEntry.type = LootRewardEntryType.XpCharacterItem;
					break;
                case RewardType.Skill:
                    newLootRewardEntry.type = LootRewardEntryType.Skill;
                    break;
				// Unhandled reward types are logged but still added, with type left at the enum
				// default, the first member Header.
				default:
					this.LogError("Reward loot type '{0}' not handled by {1}", reward.RewardType,
						GetType().Name);
					break;
			}

			_lootRewardEntries.Add(newLootRewardEntry);
			index++;
		}

		_rowPool.Refresh();
	}

	public UIWidget RowForIndex(int index, RowPool caller)
	{
		// An index at or past the end of the list gives null, so the pool gets no row for it.
		if (_lootRewardEntries.Count == 0 || index >= _lootRewardEntries.Count)
		{
			return null;
		}

		TranslateScene translate = TranslateScene.Instance;

		LootRewardEntry lootRewardEntry = _lootRewardEntries[index];

		Reward reward = lootRewardEntry.reward;

		// The enum value is passed as the pool's type id, so the order of LootRewardEntryType
		// members decides which kind of row InstanceForType returns.
		var row = caller.InstanceForType((int) lootRewardEntry.type);
		row.gameObject.SetActive(true);

		switch (lootRewardEntry.type)
		{
			case LootRewardEntryType.Suit:
				RewardsEntry suitContentEntry = row.GetComponent<RewardsEntry>();

				suitContentEntry.SetSuit(SessionManager.Instance.UserProfile, (CharacterSuitId)reward.RewardId);

				break;

            case LootRewardEntryType.Skill:
                RewardsEntry skillContentEntry = row.GetComponent<RewardsEntry>();

                skillContentEntry.SetSkill(SessionManager.Instance.UserProfile, (SkillId)reward.RewardId);

                break;

			// Currency, CurrencyItem, XpCharacterItem and Header entries all take this branch.
			default:
				RewardsEntry currencyContentEntry = row.GetComponent<RewardsEntry>();

				TaltaDor.DataModel.Currency currency;
				// Only a reward id equal to DataModelConstants.Asc that is also found in Model's
				// currency table passes the currency name as a second format argument; any other
				// id formats the title with RewardValue alone.
				if(reward.RewardId == TaltaDor.DataModel.DataModelConstants.Asc &&
				   TaltaDor.DataModel.Model.Instance.Currencies.TryGetValue(reward.RewardId, out currency))
					currencyContentEntry.SetCurrencyTitle(string.Format(translate.Get("gallery_currency_" + reward.RewardId + "_title"), reward.RewardValue, currency.name));
				else
					currencyContentEntry.SetCurrencyTitle(string.Format(translate.Get("gallery_currency_" + reward.RewardId + "_title"), reward.RewardValue));

				currencyContentEntry.SetCurrencyDesc(translate.Get("gallery_currency_" + reward.RewardId + "_desc"));
				currencyContentEntry.SetReward(reward.RewardId, reward.RewardType);

				break;
		}

		return row;
	}

	private struct LootRewardEntry
	{
		public int sourceIndex;
		public LootRewardEntryType type;
		public Reward reward;
	}

	/// <summary>
	/// Numeric values are row type ids for the pool: Header is 0, Currency 1, Suit 2, CurrencyItem
	/// 3, XpCharacterItem 4, Skill 5.
	/// </summary>
	private enum LootRewardEntryType
	{
		Header,
		Currency,
		Suit,
		CurrencyItem,
		XpCharacterItem,
        Skill,
	}
}
