/// <summary>
/// Markers for the bosses (IntentEntity.Type.BossEnemy), as MinionIndicatorGroup gives the other enemies.
/// </summary>
public class BossIndicatorGroup : MinionIndicatorGroup
{
    public BossIndicatorGroup(int count, TargetIndicator prefab) : base(count, prefab) { }

    protected override IntentEntity.Type TargetType
    {
        get { return IntentEntity.Type.BossEnemy; }
    }
}
