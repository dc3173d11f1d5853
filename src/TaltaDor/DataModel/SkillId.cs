/*
 * Wraps a skill identifier string in a value type that compares by string content and converts
 * implicitly to and from string. It is valid only when non-empty.
 */
namespace TaltaDor.DataModel
{
	public struct SkillId
	{
		public string Value;

		public bool isValid { get { return !string.IsNullOrEmpty(Value); } }

		public override bool Equals(object obj) { return obj is SkillId && this == (SkillId)obj; }
		/// <summary>
		/// Hashes as 0 when Value is null, as in default(SkillId).
		/// </summary>
		public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }

		public static implicit operator SkillId(string path) { return new SkillId { Value = path }; }
		public static implicit operator string(SkillId id) { return id.Value; }
		/// <summary>
		/// String equality, so two default values are equal but null and empty are not.
		/// </summary>
		public static bool operator ==(SkillId x, SkillId y) { return x.Value == y.Value; }
		public static bool operator !=(SkillId x, SkillId y) { return !(x == y); }
	}
}
