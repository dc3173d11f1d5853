/*
 * Sets a progress bar's value unless the bar is null, and converts current and max into a
 * fraction.
 */
using UnityEngine;

public static class  UIProgressBarExtensions
{
	public static void SafeSetValue(UIProgressBar progressBar, float value)
	{
		if (progressBar != null)
		{
			progressBar.value = value;
		}
	}
	
	public static void SafeSetProgress(UIProgressBar progressBar, float current, float max)
	{
		// A max near zero gives 0 instead of dividing; otherwise, for example, 3 of 4 gives 0.75.
		if (Mathf.Approximately(max, 0f))
		{
			SafeSetValue(progressBar, 0f);
			return;
		}
		SafeSetValue(progressBar, current / max);
	}
}
