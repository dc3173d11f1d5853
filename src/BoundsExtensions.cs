using UnityEngine;

public static class BoundsExtensions {
    /// <summary>
    /// Returns a random position inside the given bounds.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>A random position.</returns>
    public static Vector3 GetRandomPosition(this Bounds bounds)
    {
        // Random.Range with floats includes both ends, so a point on the bounds' surface is
        // possible; a zero-size axis always returns its centre.
        float x = Random.Range(bounds.min.x, bounds.max.x);
        float y = Random.Range(bounds.min.y, bounds.max.y);
        float z = Random.Range(bounds.min.z, bounds.max.z);
        
        return new Vector3(x, y, z);
    }
}
