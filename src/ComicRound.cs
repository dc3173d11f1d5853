using UnityEngine;

/// <summary>
/// A ring drawn from arcStart (degrees, 0 to 360) round to the full circle, as a hero's health shows.
/// Nothing is drawn here; the widget keeps the arc.
/// </summary>
public class ComicRound : UIWidget
{
    public float arcStart;
}
