/*
 * Shows a badge for one hero while the new-hero tracker reports it as new, rechecking whenever the
 * id is set and clearing when that hero is marked old.
 */
using TaltaDor.DataModel;

public class NewHeroBadgeController : BadgeController
{
	#region implemented abstract members of BadgeController

	/// <summary>
	/// Starts as a null id, which UpdateBadge treats as not valid, so no badge shows until an id is
	/// assigned.
	/// </summary>
	private CharacterId _characterId = (CharacterId)(string)null;
	public CharacterId characterId { set{ _characterId = value; UpdateBadge(); }}

	protected override void UpdateBadge ()
	{
		isValid = _characterId.isValid && Singleton<NewHeroManager>.Instance.IsHeroNew(_characterId);
	}

	#endregion

	public NewHeroBadgeController()
	{
	}

	protected override void Start()
	{
		Singleton<NewHeroManager>.Instance.OnHeroMarkedAsOld += HandleHeroMarkedAsOld;
	}

	/// <summary>
	/// Unsubscribing here stops the singleton's event from keeping a reference to a destroyed
	/// controller.
	/// </summary>
	protected override void OnDestroy()
	{
		Singleton<NewHeroManager>.Instance.OnHeroMarkedAsOld -= HandleHeroMarkedAsOld;
	}

	private void HandleHeroMarkedAsOld (CharacterId characterId)
	{
		// Events for other heroes are ignored; ids are compared by their string values.
		if(characterId.Value != _characterId.Value)
			return;
		isValid = false;
	}
}
