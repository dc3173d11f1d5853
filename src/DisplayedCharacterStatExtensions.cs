/*
 * Maps a stat name to a DisplayedCharacterStat after lowercasing it, so matching ignores case; any
 * unrecognized name yields Empty.
 */
using System;
using TaltaDor;
using TaltaDor.Common;

public static class DisplayedCharacterStatExtensions
{
	public static DisplayedCharacterStat FromString (string statStr)
	{
		statStr = statStr.ToLower ();

		switch (statStr) {
		case "attack":
			return DisplayedCharacterStat.Attack;
		case "speed":
			return DisplayedCharacterStat.Speed;
		case "stamina":
			return DisplayedCharacterStat.Stamina;
		default:
			return DisplayedCharacterStat.Empty;
		}
	}
}
