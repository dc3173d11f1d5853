/*
 * Wraps a suit identifier string in a value type that compares by content. Implicit conversion
 * from string is the only way to give it a value.
 */
namespace TaltaDor.DataModel
{
	public struct CharacterSuitId
	{
		/// <summary>
		/// Read-only, so the value is fixed at the moment the string is converted.
		/// </summary>
		public string Value { get { return _value; } }
		public bool isValid { get { return !string.IsNullOrEmpty(_value); } }

		public override bool Equals(object obj) { return obj is CharacterSuitId && this == (CharacterSuitId)obj; }
		public override int GetHashCode() { return _value.GetHashCode(); }

		public static implicit operator CharacterSuitId(string path) { return new CharacterSuitId { _value = path }; }
		public static bool operator ==(CharacterSuitId x, CharacterSuitId y)	{ return x._value == y._value; }
		public static bool operator !=(CharacterSuitId x, CharacterSuitId y)	{ return !(x == y); }

		private string _value;
	}
}
