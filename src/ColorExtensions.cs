using UnityEngine;

public static class ColorExtensions {
    /// <summary>
    /// Converts a color to hexadecimal representation ignoring alpha.
    /// </summary>
    /// <param name="color">The color to convert.</param>
    /// <returns>Color converted to hex as string.</returns>
    public static string ToHex(this Color32 color) {
		// X2 pads each channel to two upper-case digits, for example (255, 8, 0) gives "FF0800".
		return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
	}
	
	/// <summary>
    /// Converts a color to hexadecimal representation ignoring alpha.
    /// </summary>
    /// <param name="color">The color to convert.</param>
    /// <returns>Color converted to hex as string.</returns>
    public static string ToHex(this Color color)
    {
        // The Color32 cast clamps each channel into 0..255 before formatting.
        return ToHex((Color32)color);
    }
}
