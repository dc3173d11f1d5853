using UnityEngine;

/// <summary>
/// Builds the ground mesh that shows a skill's area of effect. The skill reaches out from its caster, at
/// the origin facing +z, from height above the ground: between rangeMin and rangeMax away, over
/// angleWideRadius radians to each side and angleTallRadius radians below the level. On the ground that
/// reach is a ring between lowRadius and highRadius, of which the mesh shows the part that the reach's
/// lowest edge has come down to, from closestDistance to furthestDistance, in segments steps across.
/// </summary>
public static class EffectAreaMeshGenerator
{
    public static GameObject CreateAreaEffectMeshGameObject(Material material, float rangeMin, float rangeMax,
        float angleWideRadius, float angleTallRadius, out bool doesNotCrossGround, out float lowRadius,
        out float highRadius, out float closestDistance, out float furthestDistance, float height, int segments)
    {
        lowRadius = Mathf.Sqrt(Mathf.Max(rangeMin * rangeMin - height * height, 0f));
        highRadius = Mathf.Sqrt(Mathf.Max(rangeMax * rangeMax - height * height, 0f));
        // Where the lowest edge reaches the ground: at once when it points straight down or further.
        float groundDistance = angleTallRadius >= Mathf.PI / 2 ? 0f : height / Mathf.Tan(angleTallRadius);
        doesNotCrossGround = groundDistance > highRadius;
        closestDistance = Mathf.Min(Mathf.Max(lowRadius, groundDistance), highRadius);
        furthestDistance = highRadius;

        var vertices = new Vector3[(segments + 1) * 2];
        var triangles = new int[segments * 6];
        for (int i = 0; i <= segments; i++)
        {
            float angle = angleWideRadius * (2f * i / segments - 1f);
            var direction = new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle));
            vertices[i * 2] = direction * closestDistance;
            vertices[i * 2 + 1] = direction * furthestDistance;
            if (i < segments)
            {
                int v = i * 2;
                new[] { v, v + 1, v + 2, v + 2, v + 1, v + 3 }.CopyTo(triangles, i * 6);
            }
        }
        var mesh = new Mesh { vertices = vertices, triangles = triangles };
        mesh.RecalculateBounds();

        var area = new GameObject("AreaOfEffect");
        area.AddComponent<MeshFilter>().mesh = mesh;
        area.AddComponent<MeshRenderer>().sharedMaterial = material;
        return area;
    }
}
