/// <summary>
/// Uses as its badge count the number of heroes the new-hero tracker currently flags as new.
/// </summary>
public class NewHeroesBadge : CountBasedBadge 
{
	#region implemented abstract members of CountBasedBadge

	public override int BadgeCount {
		get {
			return Singleton<NewHeroManager>.Instance.NewHeroCount;
		}
	}

	#endregion

	public NewHeroesBadge()
	{
	}
}
