using UnityEngine;
using System;
using TaltaDor.Profile;
using TaltaDor.DataModel;


/// <summary>
/// Tracks one purchase attempt as a signed currency change and decides whether the player's balance
/// can cover it.
/// </summary>
public class PurchaseTracker {

	public enum Status {
		Success,
		Canceled,
		InsufficientFunds,
		InvalidCurrency,
		UnknownCurrency,
		InvalidUserProfile,
		InvalidDataModel,
	}

	public delegate void RefillProc(PurchaseTracker purchaseTracker);

	public PurchaseEvent myEvent { get; protected set; }
	public CurrencyId currency { get; protected set; }
	public double amount { get; protected set; }

	public string specificId; //if there are multiple ways to purchase a thing, this distinguishes them.
	protected PurchaseTracker parentEvent; //The event that caused this one to fire
	protected System.Action completePurchaseAction;
	
	public PurchaseTracker(PurchaseEvent myEvent, PurchaseTracker parentEvent = null) {
		this.myEvent = myEvent;
		this.parentEvent = parentEvent;
	}

	/// <summary>
	/// Cost is stored negated, so a cost of 50 becomes amount -50 and balance + amount is the
	/// balance left after the purchase.
	/// </summary>
	public PurchaseTracker(PurchaseEvent myEvent, CurrencyId currency, double cost, PurchaseTracker parentEvent = null) {
		this.myEvent = myEvent;
		this.parentEvent = parentEvent;
		this.currency = currency;
		this.amount = -cost;
	}

	public Status ValidatePurchase(System.Action completeAction, System.Action<PurchaseEvent, TaltaDor.DataModel.Currency> notCompleteAction = null) {

		// A zero or positive amount is a grant rather than a spend, so it completes without
		// checking currency, profile or balance.
		if(this.amount >= 0) {

			Log.Debug("[PurchaseTracker] ValidatePurchase amount positive {0}", this.amount);

			completeAction();
			return Status.Success;
		}

		// Each check below asserts and then also returns a status, so builds without asserts still
		// stop before touching a missing currency, profile or model.
		BridaFen.Assert.True(this.currency.isValid, "Caller tried to purchase " + this.myEvent + " without defining the currency to use.");
		if(!this.currency.isValid) {

			Log.Debug("[PurchaseTracker] invalid currency");

			return Status.InvalidCurrency;
		}
		
		Profile profile = SessionManager.Instance.UserProfile;
		BridaFen.Assert.NotNull(profile, "Caller tried to purchase " + this.myEvent + " without a UserProfile set");
		if(profile == null) {

			Log.Debug("[PurchaseTracker] invalid profile");

			return Status.InvalidUserProfile;
		}
		
		Model database = Model.Instance;
		BridaFen.Assert.NotNull(database, "Caller tried to purchase " + this.myEvent + " without a database set");
		if(database == null) {

			Log.Debug("[PurchaseTracker] invalid datamodel");

			return Status.InvalidDataModel;
		}

		TaltaDor.DataModel.Currency currencyInfo;
		if(database.Currencies.TryGetValue(this.currency.Value, out currencyInfo) == false) {
			BridaFen.Assert.True(false, "Caller tried to purchase " + this.myEvent + " without a known currency " + this.currency);

			Log.Debug("[PurchaseTracker] unknown currency: {0}", this.currency);

			return Status.UnknownCurrency;
		}

		int balance = profile.GetCurrency(this.currency);

		// Spending the exact balance is allowed: balance 50 with amount -50 leaves 0 and succeeds.
		if(balance + this.amount >= 0) {

			Log.Debug("[PurchaseTracker] ValidatePurchase good, have {0} plus {1}", balance, this.amount);

			completeAction();
			return Status.Success;
		}

		// A caller-supplied handler replaces the default popup and gets the currency info to build
		// its own notice.
		if(notCompleteAction != null) {

			Log.Debug("[PurchaseTracker] ValidatePurchase firing notCompleteAction, have {0}, costs {1}", balance, this.amount);

			notCompleteAction(this.myEvent, currencyInfo);
			return Status.InsufficientFunds;
		}

		Log.Debug("[PurchaseTracker] ValidatePurchase showing default no-can-do, have {0} plus {1}", balance, this.amount);
		
		TranslateScene scene = TranslateScene.Instance;
		// Builds keys such as not_enough_X_title, _message and _label from the currency value;
		// missing keys fall back to the key text itself.
		string noCurrencyFormat = string.Format("not_enough_{0}", this.currency.Value);
		
		string cannotMessageFormat = scene.Get(string.Format("cannot_{0}", myEvent.ToString().CamelCaseToUnderscore()));

		// Format arguments are cost, balance, shortfall and currency name; with balance 30 and
		// amount -50 they read 50, 30, 20.
		PopupManager.Show(Modals.One(
			string.Format(scene.Get(noCurrencyFormat + "_title"), currencyInfo.name),
			string.Format(cannotMessageFormat,
			              -this.amount,
			              balance,
			              -(balance + this.amount),
			              currencyInfo.name,
			              string.Format(scene.Get(noCurrencyFormat + "_message"),
			              -this.amount,
			              balance,
			              -(balance + this.amount),
			              currencyInfo.name)),
			scene.Get(noCurrencyFormat + "_label"),
			null));
		// The default popup path reports Canceled, not InsufficientFunds, so callers can tell
		// whether their own handler ran.
		return Status.Canceled;
	}

	/// <summary>
	/// Does nothing unless completePurchaseAction has been set, and this class never sets it.
	/// </summary>
	public void ReValidatePurchase() {
		if(this.completePurchaseAction != null) {
			this.completePurchaseAction();
		}
	}

	/// <summary>
	/// Matches the notCompleteAction signature so it can be passed straight to ValidatePurchase.
	/// </summary>
	public static void HandleInsufficientAsc(PurchaseEvent purchaseEvent, TaltaDor.DataModel.Currency currencyInfo) {
		HandleInsufficientCurrency(purchaseEvent, currencyInfo, GoToAscStore);
	}

	private static void HandleInsufficientCurrency(PurchaseEvent purchaseEvent, 
	                                               TaltaDor.DataModel.Currency currencyInfo,
	                                               System.Action navigateToStore) {

		Log.Debug("@@@ [PurchaseTracker] HandleInsufficientCurrency");

		TranslateScene scene = TranslateScene.Instance;
		string noCurrencyFormat = string.Format("not_enough_{0}", currencyInfo.CurrencyId);
		
		string tooltip = scene.Get(string.Format("cannot_{0}", purchaseEvent.ToString().CamelCaseToUnderscore()));
		string headerStr = string.Format(scene.Get(noCurrencyFormat + "_title"), currencyInfo.name);
		string cancelStr = scene.Get("default_cancel_label");
		string buyStr = scene.Get(noCurrencyFormat + "_add_label");

		// The buy button runs navigateToStore; the cancel button has no action.
		var model = ImagePopupController.Full(headerStr.ToUpper(),
		                               tooltip,
		                               cancelStr,
		                               null,
		                               buyStr,
		                               navigateToStore,
		                               currencyInfo.BigIcon);
		model.scene = SceneRegistry.Scene.IconPopupScene;

		PopupManager.Show(model);
	}

	private static void GoToAscStore() {
		SceneNavigationManager sceneManager = SceneNavigationManager.Instance;
		sceneManager.GoTo(SceneRegistry.Scene.StoreAscTab);
	}

	public static void ShowConfirmPopup(TaltaDor.Profile.CurrencyId currencyId, int amount, string localizationBase, string customMessage, Action onConfirm, Action onCancel = null) {
		
		Log.Debug("[PurchaseTracker] ShowConfirmPopup for {2}: {1} {0}", currencyId.Value, amount, localizationBase);

		StandardPopupDataModel model = Modals.NoYes(localizationBase, onConfirm, onCancel, customMessage);
		model.scene = SceneRegistry.Scene.ConfirmItemPurchase;
		// The cost display is filled in only after the popup is built, and is skipped when the
		// popup scene has none.
		model.extraSetup += delegate (StandardPopupController parent, StandardPopupDataModel theModel) {
			CurrencyCostDisplay cost = parent.FindComponent<CurrencyCostDisplay>();
			if(cost != null) {
				cost.SetCost(currencyId, amount);
			}
		};

		PopupManager.Show(model);
	}
}
