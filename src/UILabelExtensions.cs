/*
 * Label helpers that skip a null label when setting text and return an empty string when reading
 * from one.
 */
using UnityEngine;

public static class UILabelExtensions
{
	public static void SafeSetText(this UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	public static void SafeSetText(this UILabel label, object text)
	{
		// text.ToString() runs before the label check, so a null text throws.
		SafeSetText(label, text.ToString());
	}

	public static string SafeGetText(UILabel label)
	{
		return (label != null) ? label.text : string.Empty;
	}
}
