/*
 * Maps each Prestige value to a star icon name and also gives the name of the "off" icon. All five
 * names are built once, when the type is initialized, by SuitStarIconFormat. StarSpriteIcon then
 * only looks the name up.
 */
using TaltaDor.DataModel;
using System.Collections.Generic;

public static class PrestigeExtensions
{
	private static readonly string suitStarIconFormat = "icon_suit_hexagon_star_{0}";
	private static readonly string offIconKey = "off";

	/// <summary>
	/// This initializer runs after suitStarIconFormat because it is declared later, and it depends
	/// on that order.
	/// </summary>
	private static readonly Dictionary<Prestige, string> suitPrestigeStarIcons = new Dictionary<Prestige, string>
	{
		{ Prestige.Basic, SuitStarIconFormat(Prestige.Basic) },
		{ Prestige.Bronze, SuitStarIconFormat(Prestige.Bronze) },
		{ Prestige.Silver, SuitStarIconFormat(Prestige.Silver) },
		{ Prestige.Gold, SuitStarIconFormat(Prestige.Gold) },
		{ Prestige.Mighty, SuitStarIconFormat(Prestige.Mighty) }
	};

	private static string SuitStarIconFormat(Prestige prestige)
	{
		int enumIndex = (int)prestige;
		// The name uses one more than the enum's integer value, so a value of 0 gets the suffix 1.
		return string.Format(suitStarIconFormat, ++enumIndex);
	}

	public static string StarSpriteIcon(this Prestige prestige)
	{
		// A Prestige other than the five keys throws KeyNotFoundException.
		return suitPrestigeStarIcons[prestige];
	}

	public static string SuitStarIconOff
	{
		get
		{
			string format = string.Format(suitStarIconFormat, offIconKey);
			return string.Format(format);
		}
	}
}
