using System.Collections.Generic;

/// <summary>
/// The effects that play for what happens to any entity (a hit, a defeat, a knockback, a swap), by suit
/// and action; a suit without its own effect for an action plays the default suit's.
/// </summary>
public class GenericVfxManager : Singleton<GenericVfxManager>
{
    public const string DamageAction = "damage";
    public const string DefeatAction = "defeat";
    public const string KnockbackAction = "knockback";
    public const string SwapInAction = "swap_in";
    public const string SwapOutAction = "swap_out";
    public const string DefaultSuitId = "default";

    private static readonly string[] actions = { DamageAction, DefeatAction, KnockbackAction, SwapInAction, SwapOutAction };

    private readonly Dictionary<string, PrefabProxy> vfx = new Dictionary<string, PrefabProxy>();

    public void RegisterDefaultVfxForAction(string actionId, PrefabProxy proxy)
    {
        RegisterVfxForAction(DefaultSuitId, actionId, proxy, actionId);
    }

    public void RegisterVfxForAction(string suitId, string actionId, PrefabProxy proxy, string vfxId)
    {
        vfx[suitId + "/" + actionId] = proxy;
    }

    // A generic effect's id ends with its action, as "ogre_swap_in"; an id that ends with none is its own action.
    public string GetActionIdFromVfxId(string vfxId)
    {
        foreach (string action in actions)
            if (vfxId.EndsWith("_" + action))
                return action;
        return vfxId;
    }
}
