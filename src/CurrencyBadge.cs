/*
 * Reports as the badge count the sum of the session user profile's balances for a fixed list of
 * currency ids, recomputed on each read; an empty list gives zero.
 */
using System.Collections.Generic;

using TaltaDor.Profile;

public class CurrencyBadge : CountBasedBadge
{
	#region implemented abstract members of CountBasedBadge

	public override int BadgeCount {
		get {

			int totalCurrency = 0;
			foreach(string currency in _currencies)
				totalCurrency += Singleton<SessionManager>.Instance.UserProfile.GetCurrency((CurrencyId)currency, false);
			return totalCurrency;
		}
	}

	#endregion
	/// <summary>
	/// The params constructor passes its array through unchanged, so this holds the caller's array,
	/// not a copy.
	/// </summary>
	private readonly IEnumerable<string> _currencies;

	public CurrencyBadge(params string[] currencies) : this((IEnumerable<string>)currencies)
	{

	}

	public CurrencyBadge(IEnumerable<string> currencies)
	{
		this._currencies = currencies;
	}
}
