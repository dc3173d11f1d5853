using TaltaDor.DataModel;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The area-of-effect meshes of the skills that have an area, made once a skill and kept, hidden, under
/// the manager.
/// </summary>
public class EffectAreaMeshManager : Singleton<EffectAreaMeshManager>
{
    public class AreaOfEffectMeshInfo
    {
        public GameObject mesh;
        public bool doesNotCrossGround;
        public float lowRadius, highRadius, closestDistance, furthestDistance;
    }

    public Material areaOfEffectDisplayMaterial;

    private readonly Dictionary<string, AreaOfEffectMeshInfo> meshes = new Dictionary<string, AreaOfEffectMeshInfo>();

    // The skill's mesh; null for a skill the data model lacks or one without an area.
    public AreaOfEffectMeshInfo GetAreaOfEffectMeshInfoForSkill(string skillId)
    {
        AreaOfEffectMeshInfo info;
        Skill skill;
        if (meshes.TryGetValue(skillId, out info) || !Model.Instance.Skills.TryGetValue(skillId, out skill) || skill.RangeMax <= 0)
            return info;
        info = new AreaOfEffectMeshInfo();
        info.mesh = EffectAreaMeshGenerator.CreateAreaEffectMeshGameObject(areaOfEffectDisplayMaterial,
            (float)skill.RangeMin, (float)skill.RangeMax, (float)skill.AngleWideRadius, (float)skill.AngleTallRadius,
            out info.doesNotCrossGround, out info.lowRadius, out info.highRadius, out info.closestDistance, out info.furthestDistance, 0.1f, 20);
        info.mesh.SetActive(false);
        info.mesh.transform.parent = transform;
        return meshes[skillId] = info;
    }
}
