using UnityEngine;

/// <summary>
/// Positions as the mission server sends them: on the ground plane, in hundredths of a unit.
/// </summary>
public static class NetworkStreamUtils
{
    public const float unitsPerStep = 0.01f;

    public static Vector3 DecodeWorldPosition(short x, short y)
    {
        return new Vector3(x * unitsPerStep, 0f, y * unitsPerStep);
    }
}
