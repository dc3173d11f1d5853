/*
 * Wraps a character identifier string in a value type that compares by string content and converts
 * implicitly to and from string. It counts as valid only when the string is non-empty.
 */
namespace TaltaDor.DataModel
{
	public struct CharacterId
	{
		public string Value;

		public bool isValid { get { return !string.IsNullOrEmpty(Value); } }

		public override bool Equals(object obj) { return obj is CharacterId && this == (CharacterId)obj; }
		/// <summary>
		/// default(CharacterId), whose Value is null, hashes as 0.
		/// </summary>
		public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }

		public static implicit operator CharacterId(string path) { return new CharacterId { Value = path }; }
		public static implicit operator string(CharacterId id)	{ return id.Value; }
		/// <summary>
		/// Uses string ==, so null equals null but does not equal an empty string.
		/// </summary>
		public static bool operator ==(CharacterId x, CharacterId y){ return x.Value == y.Value; }
		public static bool operator !=(CharacterId x, CharacterId y){ return !(x == y); }
	}
}
