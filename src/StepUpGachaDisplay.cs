/*
 * Runs the step-up gacha popup. SetOffer fills the shared displays for one PremiumGachaOffer and
 * returns a future, and OnStepUp later turns the player's choice into a purchase, completing that
 * future only once validation succeeds. SetOffer passes the offer's basics to the general display,
 * then shows either the featured suit (keeping a change subscription on its skin entry) or the
 * featured skill, plus the countdown, steps-left text, sale tag, guaranteed bonus items and price
 * button. Steps left come from walking the gacha's NextOfferId chain to the step where it loops.
 * If the player cannot pay, a popup names the currency that is short.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TaltaDor.DataModel;
using TaltaDor.Gacha;
using TaltaDor.Profile;
using Currency = TaltaDor.DataModel.Currency;

// This is for the step up popup
public class StepUpGachaDisplay : MonoBehaviour
{
	/// <summary>
	/// After SetOffer, its featuredSkin or featuredSkillState decides whether the suit or the skill
	/// display is filled; a skin wins over a skill.
	/// </summary>
	public GeneralGachaDisplay generalDisplay;

	public CharacterInfoDisplay suitDisplay;

	public SkillInfoDisplay skillDisplay;

	public TimeCountdownDisplay timeCountdownDisplay;

	public GameObject modelDisplay;

	public GameObject bonusItemDisplay;

	/// <summary>
	/// Its parent transform is the grid that holds the clones, which are named item00, item01 and
	/// so on so the next offer can find and remove them.
	/// </summary>
	public GameObject bonusItemTemplate;

	/// <summary>
	/// The label's parent GameObject is what gets shown or hidden, so the whole sale badge toggles.
	/// </summary>
	public UILabel saleLabel;

	public UILabel stepLabel;

	public BasicGachaDisplay.PurchaseOption stepUpOption;

	/// <summary>
	/// Made fresh on each SetOffer and completed in OnStepUp's success handler.
	/// </summary>
	private Promise<PurchaseTracker> response;

	/// <summary>
	/// Becomes the parent of the PurchaseTracker built in OnStepUp.
	/// </summary>
	private PurchaseTracker parentTracker = null;

	[HideInInspector]
	public PremiumGachaOffer offer { get; private set; }

	private TaltaDor.Profile.Profile _player = null;

	/// <summary>
	/// The skin entry whose Changed event is currently subscribed; kept so it can be unsubscribed
	/// on the next offer or on destroy.
	/// </summary>
	private SkinRepository.Entry _entry;

	/// <summary>
	/// Writes the offer's fields to the debug log, listing otherText pairs only when that map is
	/// present.
	/// </summary>
	private void PrintOffer(PremiumGachaOffer offer)
	{
		Log.Debug("AJT: PremiumGachaOffer = ");

		Log.Debug("AJT:     offerId = {0}", offer.OfferId);

		Log.Debug("AJT:     basics = {0}", offer.Basics);
		Log.Debug("AJT:         gachaId = {0}", offer.Basics.GachaId);
		Log.Debug("AJT:         prefabAsset = {0}", offer.Basics.PrefabAsset);
		Log.Debug("AJT:         title = {0}", offer.Basics.Title);
		Log.Debug("AJT:         description = {0}", offer.Basics.Description);
		Log.Debug("AJT:         skinsAndSkills = ");
		Log.Debug("AJT:         skins = [{0}]", string.Join(", ", offer.Basics.SkinsAndSkills.ToArray()));

		if (offer.Basics.OtherText != null)
		{
			Log.Debug("AJT:         otherText =");

			foreach (var pair in offer.Basics.OtherText)
				Log.Debug("AJT:             {0} = {1}", pair.Key, pair.Value);
		}

		Log.Debug("AJT:         ccyOption = {0}", offer.CcyOption);
		Log.Debug("AJT:         nextOfferId = {0}", offer.NextOfferId);
		Log.Debug("AJT:         isActive = {0}", offer.IsActive);
	}

	/// <summary>
	/// Applies the offer to every assigned display and returns a future that succeeds with the
	/// purchase tracker once OnStepUp validates the purchase; optional displays left unassigned are
	/// skipped.
	/// </summary>
	public Future<PurchaseTracker> SetOffer(PremiumGachaOffer offer, long timeLeft, TaltaDor.Profile.Profile player, PurchaseTracker parentTracker)
	{
		_player = player;

		PrintOffer(offer);

		response = new Promise<PurchaseTracker>();

		this.offer = offer;
		this.parentTracker = parentTracker;

		// Stops any coroutine left running on this component from the offer shown before.
		StopAllCoroutines();

		generalDisplay.SetOffer(offer.Basics);
		if (generalDisplay.featuredSkin != null)
		{
			// showing the suit
			if (suitDisplay != null)
			{
				suitDisplay.SetAdvertisingSuit(generalDisplay.featuredSkin.SkinId);

				if (_entry != null)
					_entry.Changed -= HandleEntryChanged;
				_entry = SessionManager.Instance.skinRepository.Get(generalDisplay.featuredSkin.SkinId);
				suitDisplay.SetValidSkills(_player, _entry.GetSkillStates(Model.Instance, _player));
				// HandleEntryChanged refreshes the suit's skill list when this skin entry changes.
				// It is unsubscribed from the earlier entry above, and from this one in OnDestroy.
				_entry.Changed += HandleEntryChanged;
			}
		}
		else if (generalDisplay.featuredSkillState != null)
		{
			// showing the skill
			if (skillDisplay != null)
			{
				skillDisplay.SetSkill(generalDisplay.featuredSkillState, _player, null);
			}
		}

		Gacha gacha;
		// The countdown appears only when time is left and the gacha is known, since its end time
		// comes from that gacha.
		if (timeCountdownDisplay != null && timeLeft > 0 && Model.Instance.Gacha.TryGetValue(offer.Basics.GachaId, out gacha))
		{
			timeCountdownDisplay.gameObject.SetActive(true);
			timeCountdownDisplay.SetCountdown(timeLeft, gacha.EndAt);
		}

		// Update current view number
		if (stepLabel != null)
		{
			var count = 0;

			if (GetStepLeft(offer.OfferId, ref count))
			{
				stepLabel.gameObject.SetActive(true);
				// A count of 1 shows the last-step text; higher counts are put into the steps-left
				// format string.
				if (count > 1)
				{
					stepLabel.text = string.Format(
						PerSceneSingleton<TranslateScene>.Instance.Get("gacha_stepup_step_left_label", null),
						count);
				}
				else
				{
					stepLabel.text = PerSceneSingleton<TranslateScene>.Instance.Get("gacha_stepup_last_step_label", null);
				}
			}
			else
			{
				stepLabel.gameObject.SetActive(false);
			}
		}

		// Update sale label
		if (saleLabel != null)
		{
			if (offer.CcyOption.Sale != null)
			{
				saleLabel.transform.parent.gameObject.SetActive(true);
				saleLabel.text = offer.CcyOption.Sale;
			}
			else
			{
				saleLabel.transform.parent.gameObject.SetActive(false);
			}
		}

		if (bonusItemDisplay != null && bonusItemTemplate != null)
		{
			var format = "item{0:00}";
			GachaGuarantee guarantee;
			if (Model.Instance.GachaGuarantee.TryGetValue(offer.OfferId, out guarantee))
			{
				this.LogDebug(
					"Offer {0} garantees: {1}",
					offer.OfferId,
					string.Join(
						", ",
						guarantee.RewardType.Select((type, i) => string.Format("{0}x {1}", guarantee.RewardValue[i], type)).ToArray()
					)
				);

				bonusItemDisplay.SetActive(true);

				var grid = bonusItemTemplate.transform.parent;
				// Clears clones from the previous offer before adding new ones, so the grid is not
				// filled twice.
				DestroyChildrenCreatedFromTemplate(grid, format);

				var instantGrid = grid.GetComponent<InstantGrid>();
				// RewardType and RewardValue are read by the same index, one clone per reward
				// type.
				for (int i = 0; i < guarantee.RewardType.Count; i++)
				{
					var item = grid.InstantiateAsChild(bonusItemTemplate);
					item.GetComponent<BonusItemDisplay>().SetItem(guarantee.RewardType[i], guarantee.RewardValue[i]);
					item.name = string.Format(format, i);
					item.SetActive(true);
				}

				// Lays out the new clones once all of them exist.
				instantGrid.Reposition();
			}
			else
			{
				bonusItemDisplay.SetActive(false);
			}
		}

		if (stepUpOption != null)
		{
			stepUpOption.SetOption(offer.CcyOption);
		}

		return response;
	}

	private void OnDestroy()
	{
		if (_entry != null)
			_entry.Changed -= HandleEntryChanged;

		_entry = null;
	}

	private void HandleEntryChanged(SkinRepository.Entry entry)
	{
		Log.Debug("qqq {0} skill entry {1} changed", name, entry.skin);
		// Rebuilds the suit's skill list from the changed entry, using the session's current user
		// profile.
		suitDisplay.SetValidSkills(_player, entry.GetSkillStates(Model.Instance, SessionManager.Instance.UserProfile));
	}

	/// <summary>
	/// Returns false, which hides the step label, if the offer is unknown or has no next step;
	/// otherwise count holds the steps until the chain reaches its loop point.
	/// </summary>
	private bool GetStepLeft (string offerId, ref int count)
	{
		var loopOfferId = offerId;
		if (!GetLoopStepId(offerId, ref loopOfferId))
		{
			return false;
		}

		return RealGetStepLeft(offerId, loopOfferId, ref count);
	}

	private bool RealGetStepLeft (string offerId, string loopOfferId, ref int count)
	{
		GachaOffer offer;
		if (!Model.Instance.GachaOffers.TryGetValue(offerId, out offer))
		{
			Log.Warning("Can't find gacha offer Id: {0}", offerId);
			return false;
		}

		// A chain that ends in a null next id has no loop point, so no count is given.
		if (offer.NextOfferId == null)
			return false;
		else if (offerId == loopOfferId && count > 0)
			return true;

		count++;

		// Example: A→B→C→B with loop B. From A the count is 1, giving the last-step text; from B
		// it goes B, C, back to B for a count of 2.
		return RealGetStepLeft(offer.NextOfferId, loopOfferId, ref count);
	}

	/// <summary>
	/// Finds the step where the gacha's chain loops back: the next id that two offers of the same
	/// gacha share. If none is shared, loopId falls back to the offer marked as start item, or to
	/// offerId itself.
	/// </summary>
	private bool GetLoopStepId (string offerId, ref string loopId)
	{
		loopId = offerId;

		GachaOffer offer;
		if (!Model.Instance.GachaOffers.TryGetValue(offerId, out offer))
		{
			Log.Warning("Can't find gacha offer Id: {0}", offerId);
			return false;
		}

		if (offer.NextOfferId == null)
			return false;

		var checkedNexts = new List<string>();
		foreach (var gachaOffer in Model.Instance.GachaOffers.Values)
		{
			if (gachaOffer.GachaId == offer.GachaId)
			{
				if (gachaOffer.StartItem == FirstGachaOffer.TRUE)
				{
					loopId = gachaOffer.GachaOfferId;
				}

				// A next id seen a second time has two predecessors, so it is the target the chain
				// returns to.
				if (checkedNexts.Contains(gachaOffer.NextOfferId))
				{
					loopId = gachaOffer.NextOfferId;
					return true;
				}

				checkedNexts.Add(gachaOffer.NextOfferId);
			}
		}

		return true;
	}

	private void OnStepUp()
	{
		Log.Debug("[StepUpGachaDisplay] OnStepUp");
		if (offer == null)
		{
			Log.Error("Null offer during StepUpGachaDisplay.OnStepUp");
			return;
		}

		if (offer.CcyOption == null)
		{
			Log.Error("Null offer.CcyOption during StepUpGachaDisplay.OnStepUp");
			return;
		}

		if (offer.Basics == null)
		{
			Log.Error("Null offer.Basics during StepUpGachaDisplay.OnStepUp");
			return;
		}

		// Save profile before send gacha message.
		SessionManager.Instance.SaveProfile();

		var tracker = new PurchaseTracker(
			PurchaseEvent.UserChoseStepUpGachaOffer,
			(CurrencyId)offer.CcyOption.CurrencyId,
			offer.CcyOption.Cost,
			parentTracker
		);
		// specificId ties the tracker to this gacha.
		tracker.specificId = offer.Basics.GachaId;

		// DO NOT STEP UP (test mode only)
		if (TestFakeSpin())
		{
			response.Succeed(tracker);
			return;
		}

		var status = tracker.ValidatePurchase(
			() =>
			{
				Log.Debug("[StepUpGachaDisplay] OnStepUp purchase validated: success handler start");
				Singleton<AnalyticsReporting>.Instance.SetPremiumGacha(PremiumGachaType.stepup, offer.Basics.GachaId);
				//send spin gacha
				if (tracker.currency.Value == DataModelConstants.LowGradeGachaTicket
					|| tracker.currency.Value == DataModelConstants.HighGradeGachaTicket)
				{
					var message = new SpinTicketedGacha
					{
						OfferId = offer.OfferId,
					};

					SessionManager.Instance.LobbyServerConnection.SendServerMessageAsync(message);
				}
				else
				{
					var message = new SpinPremiumGacha
					{
						GachaType = PremiumGachaType.stepup,
						OfferId = offer.OfferId,
					};
					SessionManager.Instance.LobbyServerConnection.SendServerMessageAsync(message);
				}

				response.Succeed(tracker);
				Log.Debug("[StepUpGachaDisplay] OnStepUp purchase validated: success handler complete");
			},
			OnNotEnough
		);

		// If validation does not succeed, the success handler never runs, so input blocking is
		// lifted here.
		if (status != PurchaseTracker.Status.Success)
		{
			//cancel blocking input.
			UICamera.StopBlockingInput();
		}
	}

	/// <summary>
	/// Builds the shortfall popup from translation keys that start with gacha_not_enough_ plus the
	/// currency id, with suffixes _message, _title and _add_label.
	/// </summary>
	private void OnNotEnough(PurchaseEvent myEvent, Currency currencyInfo)
	{
		var translations = PerSceneSingleton<TranslateScene>.Instance;

		var prefix = string.Format("gacha_not_enough_{0}", currencyInfo.CurrencyId);
		// The message key is translated once and used as the format string.
		var message = string.Format(translations.Get(prefix + "_message"), currencyInfo.name.ToLower());
		var title = string.Format(translations.Get(prefix + "_title"), currencyInfo.name);
		var bigIcon = currencyInfo.BigIcon;

		// Non-ticket currencies get a cancel button and an add button that opens the store's
		// currency tab; tickets get only an OK button.
		bool isSwitchButton = (currencyInfo.CurrencyId != DataModelConstants.LowGradeGachaTicket
			&& currencyInfo.CurrencyId != DataModelConstants.HighGradeGachaTicket);

		ImagePopupController.Model model;

		if (isSwitchButton)
		{
			var cancelText = translations.Get("default_cancel_label");
			var okText = translations.Get(prefix + "_add_label");

			model = ImagePopupController.Full(
				title.ToUpper(),
				message,
				cancelText,
				null,
				okText,
				OnAddAsc,
				bigIcon);
		}
		else
		{
			var okText = translations.Get("default_ok_label");

			model = ImagePopupController.One(
				title.ToUpper(),
				message,
				okText,
				bigIcon,
				null);
		}

		model.scene = SceneRegistry.Scene.IconPopupScene;
		PopupManager.Show(model);
	}

	private void OnAddAsc()
	{
		Subscreen<StoreController>.Instance.OnCurrencyTab();
	}

	/// <summary>
	/// Returns false, so OnStepUp always continues to purchase validation.
	/// </summary>
	bool TestFakeSpin()
	{
		return false;
	}

	/// <summary>
	/// Waits delay seconds, then calls the named method on target through SendMessage with param.
	/// </summary>
	private static IEnumerator DelayResponse(MonoBehaviour target, string method, object param, float delay = 0.1f)
	{
		yield return new WaitForSeconds(delay);
		target.SendMessage(method, param);
	}

	/// <summary>
	/// Removes children named by pattern for each index below the starting child count; the
	/// template, named otherwise, is kept. Example: a template plus three clones gives a count of
	/// 4, so item00 to item03 are looked up and the three clones are destroyed.
	/// </summary>
	private void DestroyChildrenCreatedFromTemplate(Transform parent, string pattern = "item{0:00}")
	{
		var count = parent.childCount;
		for (int i = 0; i < count; i++)
		{
			var childName = string.Format(pattern, i);
			var child = parent.FindChild(childName);
			if (child != null)
			{
				// DestroyImmediate removes the children at once, so clones added right after
				// cannot collide with them by name.
				DestroyImmediate(child.gameObject);
			}
		}
	}
}
