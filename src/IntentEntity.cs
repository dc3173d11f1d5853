/*
 * Mirrors one server entity on a Unity object: world snapshots and events update its position,
 * stamina and defeated flag, and changes go out through StaminaChanged and SkillActivated. Each
 * frame it tests the entity against the main camera's viewport and tells TargetIndicatorManager
 * only when visibility changes or the manager instance is a new one. Despawn destroys the object,
 * and OnDestroy then reports to EntityManager so the entity leaves the active table.
 */
using TaltaDor.DataModel;
using TaltaDor.Game;
using UnityEngine;

/// <summary>
/// One of the mission's entities as the mission server sends it: snapshots place it, and its events move,
/// hurt, defeat, revive and remove it.
/// </summary>
public class IntentEntity : MonoBehaviour
{
    public enum Type
    {
        LocalPlayer,
        Ally,
        Enemy,
        BossEnemy,
        Destructible,
        Interactive
    }

    public short entityId;
    public Type type;
    public string skinId;
    public string ownerId;
    public bool isDead;
    public float stamina;
    public float maxStamina;

    public bool isLocalPlayer
    {
        get { return type == Type.LocalPlayer; }
    }

    public delegate void StaminaChangedDelegate(IntentEntity sender, float oldValue, float newValue, float maxValue);
    public event StaminaChangedDelegate StaminaChanged;
    public delegate void SkillActivatedDelegate(IntentEntity sender, Skill skill);
    public event SkillActivatedDelegate SkillActivated;

    // Whether the main camera saw it last frame, as told to the indicator manager named.
    private bool onScreen;
    /// <summary>
    /// Remembering the manager makes a replaced manager be told the current state even if
    /// visibility did not change.
    /// </summary>
    private TargetIndicatorManager toldManager;

    void Update()
    {
        Camera cam = Camera.main;
        TargetIndicatorManager manager = TargetIndicatorManager.Instance;
        if (cam == null || manager == null)
            return;
        Vector3 viewportPoint = cam.WorldToViewportPoint(transform.position);
        // z > 0 means in front of the camera, and x and y must fall in [0, 1]. Example: viewport
        // (1.2, 0.5, 4) is off screen.
        bool visible = viewportPoint.z > 0 && viewportPoint.x >= 0 && viewportPoint.x <= 1 && viewportPoint.y >= 0 && viewportPoint.y <= 1;
        if (manager == toldManager && visible == onScreen)
            return;
        toldManager = manager;
        onScreen = visible;
        if (visible)
            manager.NowOnScreen(this);
        else
            manager.NowOffScreen(this);
    }

    public void OnWorldSnapShot(Entity entity)
    {
        // Only the fields the server marked as set are applied; an unset max stamina keeps the
        // current one.
        if (entity.__isset.position)
            transform.position = NetworkStreamUtils.DecodeWorldPosition(entity.Position.X, entity.Position.Y);
        if (entity.__isset.stamina)
            SetStamina(entity.Stamina, entity.__isset.maxStamina ? entity.MaxStamina : maxStamina);
    }

    public void HandleEvent(TaltaDor.Game.Event e, SequenceNumber sequenceNumber)
    {
        switch (e.Type)
        {
            case EventType.Spawn:
                // A spawn clears the defeated flag, so it also revives a defeated entity.
                isDead = false;
                Place(e);
                SetStamina(e.Stamina, e.__isset.maxStamina ? e.MaxStamina : maxStamina);
                break;
            case EventType.Move:
            case EventType.Knockback:
                Place(e);
                // Only the local player's moves that carry a position are passed to EntityManager.
                if (isLocalPlayer && e.__isset.position)
                    EntityManager.Instance.LocalMoved(transform.position);
                break;
            case EventType.Damage:
                if (e.__isset.stamina)
                    SetStamina(e.Stamina, maxStamina);
                break;
            case EventType.Defeat:
                isDead = true;
                SetStamina(0, maxStamina);
                Log.Debug("Entity {0} ({1}) defeated", entityId, skinId);
                break;
            case EventType.ActivateSkill:
                Skill skill;
                // Raised only for skill ids the model knows.
                if (SkillActivated != null && e.__isset.skillId && Model.Instance.Skills.TryGetValue(e.SkillId, out skill))
                    SkillActivated(this, skill);
                break;
            case EventType.Despawn:
                // Destroying the object triggers OnDestroy, which removes this entity from
                // EntityManager.
                Destroy(gameObject);
                break;
            default:
                Log.Debug("Entity {0}: {1}", entityId, e.Type);
                break;
        }
    }

    private void Place(TaltaDor.Game.Event e)
    {
        if (e.__isset.position)
            transform.position = NetworkStreamUtils.DecodeWorldPosition(e.Position.X, e.Position.Y);
    }

    private void SetStamina(float value, float max)
    {
        float old = stamina;
        stamina = value;
        maxStamina = max;
        // Raised only when the value changes: going from 50 to 50 while max goes from 100 to 120
        // raises nothing.
        if (StaminaChanged != null && old != value)
            StaminaChanged(this, old, value, max);
    }

    void OnDestroy()
    {
        EntityManager manager = EntityManager.FindInstance();
        if (manager != null)
            manager.Destroyed(this);
    }
}
