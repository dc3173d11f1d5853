/// <summary>
/// Gates a cinema on the session's user profile: it is true once any hero can prestige or
/// transcend, as the two serialized flags allow, and false if the session or profile is missing.
/// </summary>
public class CinemaHeroCanUpgradeRequirement : CinemaRequirement {
	[UnityEngine.SerializeField] bool _onCanPrestige;
	[UnityEngine.SerializeField] bool _onCanTranscend;

	public override bool canTrigger {
        get {
            if (Singleton<SessionManager>.Instance == null || Singleton<SessionManager>.Instance.UserProfile == null || Singleton<SessionManager>.Instance.UserProfile.CharactersReadOnly == null) {
                Log.Error("Cinema Requirement not met, profile is invalid");
                return false;
            }

			// Stops at the first matching hero; with both flags off, no hero matches and the
			// result is false.
			foreach (var hero in Singleton<SessionManager>.Instance.UserProfile.Characters.Values) {
				if (_onCanPrestige && hero.CanPrestige) {
					Log.Debug("Cinema Requirement met, hero {0} can prestige", hero.CharacterId);
					return true;
				}

				if (_onCanTranscend && hero.CanTranscend) {
					Log.Debug("Cinema Requirement met, hero {0} can transcend", hero.CharacterId);
					return true;
				}
			}
			Log.Debug("Cinema Requirement not met, no heroes to prestige");
			return false;
        }
	}
}
