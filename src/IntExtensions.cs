using UnityEngine;

public static class IntExtensions
{
	/// <summary>
	/// "value/max", for example 3 and 10 give "3/10".
	/// </summary>
	public static string RatioFormat(this int value, int max)
	{
		return value + "/" + max;
	}

	/// <summary>
	/// "value/max" with each part in its own NGUI colour tag.
	/// </summary>
	public static string RatioFormat(this int value, int max, Color valueColor, Color slashColor, Color maxColor)
	{
		return string.Format("[{0}]{1}[{2}]/[{3}]{4}", valueColor.ToHex(), value, slashColor.ToHex(), maxColor.ToHex(), max);
	}
}
