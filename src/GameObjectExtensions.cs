using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// Rank width; for example rank 42 becomes "00000042_name".
    /// </summary>
    private const int _rankedDecimalSpaces = 8;
    
    /// <summary>
    /// Safely sets an object visible or invisible.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <param name="value">The value.</param>
	public static void SafeSetActive(Component component, bool value)
	{
		if (component != null)
		{
            component.gameObject.SetActive(value);
		}
	}
	
    /// <summary>
    /// Safely sets an object visible or invisible.
    /// </summary>
    /// <param name="gameObject">The component.</param>
    /// <param name="value">The value.</param>
    public static void SafeSetActive(GameObject gameObject, bool value)
    {
        if (gameObject != null)
        {
            gameObject.SetActive(value);
        }
    }

    public static void SafeSetName(GameObject gameObject, string name)
    {
        if (gameObject != null)
        {
            gameObject.name = name;
        }
    }

    /// <summary>
    /// Sets the name of this object, ranked so when used in a panel, it can sorted properly alphabetically according to rank.
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="rank"></param>
    /// <param name="name"></param>
    public static void SetNameRanked(this GameObject gameObject, int rank, string name, int decimalSpaces = _rankedDecimalSpaces)
    {
        // A null gameObject is skipped without error.
        SafeSetName(gameObject, RankedName(rank, name, decimalSpaces));
    }

    public static string RankedName(int rank, string name, int decimalSpaces = _rankedDecimalSpaces)
    {
        return RankedString(rank, name, decimalSpaces);
    }

    private static string RankedString(int rank, string str, int decimalSpaces = _rankedDecimalSpaces)
    {
        // Zero padding makes alphabetical order follow numeric rank, but only for non-negative
        // ranks that fit in the given width.
        return string.Format("{0:D" + decimalSpaces + "}_{1}", rank, str);
    }
}
