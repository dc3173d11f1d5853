/*
 * Keeps the mission's live entities in activeEntities, keyed by the server's id, and raises events
 * as they appear, go away and as the local player moves. CreateEntity picks the kind by looking
 * the skin id up among destructibles first, then interactives, and otherwise treats it as a
 * character. Destructibles and interactives reuse an inactive object from their stack when one is
 * left, while characters always get a new object. Each entity gets a pooled model parented under
 * it. Entities report their own destruction through Destroyed and local moves through LocalMoved,
 * which pass them on to subscribers.
 */
using System.Collections.Generic;
using TaltaDor.DataModel;
using TaltaDor.Game;
using UnityEngine;

/// <summary>
/// The mission's entities, by the ids the mission server gives them. An entity is an object with an
/// IntentEntity (a DestructibleEntity or InteractiveEntity for those kinds) holding a copy of its model
/// taken from the entity pool.
/// </summary>
public class EntityManager : Singleton<EntityManager>
{
    /// <summary>
    /// Raised with the server id and the component, after the entity is in activeEntities (created)
    /// or as its component is destroyed.
    /// </summary>
    public delegate void EntityDelegate(short entityId, IntentEntity entity);
    public event EntityDelegate EntityCreated;
    public event EntityDelegate EntityDestroyed;
    public delegate void LocalMoveDelegate(Vector3 position);
    public event LocalMoveDelegate LocalMoveReceived;

    /// <summary>
    /// One entry per server id; a second CreateEntity with the same id overwrites the entry while
    /// the first object lives on.
    /// </summary>
    public readonly Dictionary<short, IntentEntity> activeEntities = new Dictionary<short, IntentEntity>();

    // Objects made ahead for the mission's destructibles and interactives, until one is created.
    private readonly Stack<GameObject> destructibleScriptObjects = new Stack<GameObject>();
    private readonly Stack<GameObject> interactiveScriptObjects = new Stack<GameObject>();

    public void PrecacheDestructibleScriptObjects(int count)
    {
        Precache(destructibleScriptObjects, "Destructible", count);
    }

    public void PrecacheInteractiveScriptObjects(int count)
    {
        Precache(interactiveScriptObjects, "Interactive", count);
    }

    /// <summary>
    /// Tops the stack up to count, never down: with 3 cached and count 5, two more are made; with
    /// count 2 nothing happens. Each is inactive and parented under the manager until taken.
    /// </summary>
    private void Precache(Stack<GameObject> cache, string kind, int count)
    {
        while (cache.Count < count)
        {
            var go = new GameObject(kind);
            go.SetActive(false);
            go.transform.parent = transform;
            cache.Push(go);
        }
    }

    // The live entity with the id, or null.
    public IntentEntity GetEntity(short entityId)
    {
        // TryGetValue leaves entity null when the id is absent.
        IntentEntity entity;
        activeEntities.TryGetValue(entityId, out entity);
        // Unity's overloaded != treats a destroyed component as null, so a stored entry whose
        // object has been destroyed comes back as a real null.
        return entity != null ? entity : null;
    }

    public GameObject CreateEntity(Entity entity)
    {
        return CreateEntity(entity.Id, entity.SkinId, entity.OwnerId, entity.Stamina, entity.MaxStamina);
    }

    // Creates the entity of a skin, destructible or interactive id, owned by a player or bot.
    public GameObject CreateEntity(short entityId, string skinId, string ownerId, int stamina, int maxStamina)
    {
        Model model = Model.Instance;
        Destructible destructible;
        Interactive interactive;
        CharacterSkin skin = null;
        GameObject go;
        IntentEntity entity;
        string modelAsset = null;
        // Destructibles are matched before interactives, so a skin id found in both tables is
        // created as a destructible.
        if (model.Destructibles.TryGetValue(skinId, out destructible))
        {
            go = Take(destructibleScriptObjects);
            entity = go.AddComponent<DestructibleEntity>();
            entity.type = IntentEntity.Type.Destructible;
            modelAsset = destructible.ModelAsset;
        }
        else if (model.Interactives.TryGetValue(skinId, out interactive))
        {
            go = Take(interactiveScriptObjects);
            InteractiveEntity interactiveEntity = go.AddComponent<InteractiveEntity>();
            // An interaction lasting 0 makes the interactive a pickup.
            interactiveEntity.isPickup = interactive.InteractDuration == 0;
            entity = interactiveEntity;
            entity.type = IntentEntity.Type.Interactive;
            modelAsset = interactive.ModelAsset;
        }
        else
        {
            // Neither table knows the id, so this is a character on a fresh object.
            go = new GameObject();
            entity = go.AddComponent<IntentEntity>();
            if (model.TryGetSkin(skinId, out skin))
                modelAsset = skin.ModelAsset;
            // An unknown skin counts as a hero, so it falls through to the owner test below.
            CharacterType characterType = skin != null ? skin.Character.CharacterType : CharacterType.Hero;
            if (characterType == CharacterType.BossEnemy)
                entity.type = IntentEntity.Type.BossEnemy;
            else if (characterType == CharacterType.Enemy)
                entity.type = IntentEntity.Type.Enemy;
            else if (ownerId == SessionManager.Instance.UserProfile.PlayerId.ToString())
                entity.type = IntentEntity.Type.LocalPlayer;
            else
                entity.type = IntentEntity.Type.Ally;
        }
        go.name = string.Format("Entity {0} {1}", entityId, skinId);
        entity.entityId = entityId;
        entity.skinId = skinId;
        entity.ownerId = ownerId;
        entity.stamina = stamina;
        entity.maxStamina = maxStamina;
        // No model asset, or an empty pool, leaves the entity without a visual; it is still
        // registered and announced.
        GameObject copy = modelAsset != null ? EntityPoolManager.Instance.TakeModel(modelAsset) : null;
        if (copy != null)
        {
            copy.transform.parent = go.transform;
            copy.SetActive(true);
        }
        else
            Log.Warning("No pooled model for entity {0} ({1})", entityId, skinId);
        activeEntities[entityId] = entity;
        Log.Debug("Entity {0} created: {1} {2}, owner {3}", entityId, entity.type, skinId, ownerId);
        if (EntityCreated != null)
            EntityCreated(entityId, entity);
        return go;
    }

    /// <summary>
    /// An empty stack yields a fresh active object; otherwise the cached one is detached from the
    /// manager and activated.
    /// </summary>
    private static GameObject Take(Stack<GameObject> cache)
    {
        if (cache.Count == 0)
            return new GameObject();
        GameObject go = cache.Pop();
        go.transform.parent = null;
        go.SetActive(true);
        return go;
    }

    // Called by an entity as it goes.
    internal void Destroyed(IntentEntity entity)
    {
        IntentEntity active;
        // The reference check keeps an older entity that shared the id from removing its
        // replacement's entry; EntityDestroyed is raised either way.
        if (activeEntities.TryGetValue(entity.entityId, out active) && (object)active == entity)
            activeEntities.Remove(entity.entityId);
        if (EntityDestroyed != null)
            EntityDestroyed(entity.entityId, entity);
    }

    internal void LocalMoved(Vector3 position)
    {
        if (LocalMoveReceived != null)
            LocalMoveReceived(position);
    }

    public IntentEntity GetPlayerEntity()
    {
        // Returns the first local player found; dictionary order decides if there are several.
        foreach (IntentEntity entity in activeEntities.Values)
            if (entity != null && entity.isLocalPlayer)
                return entity;
        return null;
    }

    // The entity that the object belongs to, or null.
    public IntentEntity GetIntentEntityFromGameObject(GameObject go)
    {
        // GetComponentInParent checks the object itself and then its ancestors, so hitting a child
        // of an entity's model still finds the entity.
        return go != null ? go.GetComponentInParent<IntentEntity>() : null;
    }

    public IntentEntity GetClosestEntity(Vector3 point)
    {
        IntentEntity closest = null;
        // Linear scan over live, non-dead entities; the strict < keeps the earlier one on equal
        // distances.
        foreach (IntentEntity entity in activeEntities.Values)
            if (entity != null && !entity.isDead && (closest == null || Vector3.Distance(point, entity.transform.position) < Vector3.Distance(point, closest.transform.position)))
                closest = entity;
        return closest;
    }
}
