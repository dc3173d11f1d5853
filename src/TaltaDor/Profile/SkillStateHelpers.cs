namespace TaltaDor.Profile
{
  public partial class SkillState
  {
    // A skill at level 1; null for an empty id or one the data model does not know.
    public static explicit operator SkillState(string skillId) {
      if (string.IsNullOrEmpty(skillId) || !TaltaDor.DataModel.Model.Instance.Skills.ContainsKey(skillId))
        return null;
      return new SkillState(skillId, 1, 1);
    }
  }
}
