using UnityEngine;

/// <summary>
/// Ends the program.
/// </summary>
public static class QuitUtility
{
    public static void Quit()
    {
        Log.Info("Quitting");
        Application.Quit();
    }
}
