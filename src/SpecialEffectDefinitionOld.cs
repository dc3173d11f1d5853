/*
 * Declares data-only effect definitions as nested types of a MonoBehaviour: an item records its
 * kind, delay, duration, placement, optional body node and the asset, sound id or hidden object
 * name it refers to. Skill definitions hold two item arrays and event definitions hold one, and no
 * code here reads them.
 */
using UnityEngine;

public class SpecialEffectDefinitionOld : MonoBehaviour
{
    public enum EffectTypeOld
    {
        VisualEffect,
        SoundEffect,
        WeaponHide,
    }

    public enum EffectNodeNamesOld
    {
        /// <summary>
        /// None is the first member and so has value zero, which makes it the default node of a
        /// newly created item.
        /// </summary>
        None,
        Hand_L,
        Hand_R,
        Chest,
        Foot_L,
        Foot_R
    }

    public enum EffectPlacementOld
    {
        CharacterPosition,
        CharacterPositionOnly,
        CharacterNode,
        WorldPosition,
        SkillStartPosition,
        SkillEndPosition,
        SkillAreaRandom,
        SkillStartRandom,
        SkillEndRandom
    }

    /// <summary>
    /// Serializable lets Unity store these items, and the arrays holding them, as fields of the
    /// component.
    /// </summary>
    [System.Serializable]
    public class SpecialEffectItemOld
    {
        public EffectTypeOld type;
        public float delay = 0;
        public float duration;
        public EffectPlacementOld placement;
        public EffectNodeNamesOld node;
        public string hiddenObjectName;
        public Object assetReference;
        public string assetPath;
        public string soundEffectId;
    }

    //技能特效定义
    [System.Serializable]
    public class SkillEffectDefinitionOld
    {
        public string skillId; //技能ID
        public string skillName; //技能名字
        public SpecialEffectItemOld[] skillEffectItems;//技能播放阶段特效，对应于资源数据表中的[技能名特效]
        public SpecialEffectItemOld[] skillImpactEffectItems;//技能飞行阶段命中特效，对应于资源数据表中的[命中特效]
    }

    //战斗事件特效定义
    [System.Serializable]
    public class EventEffectDefinitionOld
    {
        public string eventId;  //事件ID
        public string eventName;
        public SpecialEffectItemOld[] eventEffectItems; //游戏中的事件特效项
    }
}
