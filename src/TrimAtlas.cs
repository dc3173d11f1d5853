using UnityEngine;

/// <summary>
/// Inspector settings for insetting one atlas sprite by the given pixel margins on each side.
/// </summary>
[RequireComponent(typeof(UIAtlas))]
public class TrimAtlas : MonoBehaviour {
    UIAtlas atlas;

    /// <summary>
    /// The sprite to modify
    /// </summary>
    public string spriteToChange;

    /// <summary>
    /// The number of pixels to move down from the top of the image
    /// </summary>
    public int topInset = 1;

    /// <summary>
    /// The number of pixels to move up from the bottom of the image
    /// </summary>
    public int bottomInset = 1;

    /// <summary>
    /// The number of pixels to move right from the left side of the image
    /// </summary>
    public int leftInset = 1;

    /// <summary>
    /// The number of pixels to move left from the right side of the image
    /// </summary>
    public int rightInset = 1;

    public TrimAtlas() {}

    /// <summary>
    /// Apply passes +1 and Reset passes -1 to the same routine.
    /// </summary>
    public bool Apply ()
    {
        return DoTrim(1);
    }

    public bool Reset ()
    {
        return DoTrim(-1);
    }

    /// <summary>
    /// It currently changes nothing and always reports success.
    /// </summary>
    private bool DoTrim(int direction)
    {
        return true;
    }
}
