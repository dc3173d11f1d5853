/*
 * Wraps a planet identifier string in a value type that compares by string content. It converts
 * implicitly from string but not back, and is valid only when non-empty.
 */
namespace TaltaDor.DataModel
{
	public struct PlanetId
	{
		public string Value;

		public bool isValid { get { return !string.IsNullOrEmpty(Value); } }

		public override bool Equals(object obj) { return obj is PlanetId && this == (PlanetId)obj; }
		public override int GetHashCode() { return Value.GetHashCode(); }

		public static implicit operator PlanetId(string path) { return new PlanetId { Value = path }; }
		/// <summary>
		/// String equality, so null equals null but not an empty string.
		/// </summary>
		public static bool operator ==(PlanetId x, PlanetId y){ return x.Value == y.Value; }
		public static bool operator !=(PlanetId x, PlanetId y){ return !(x == y); }
	}
}
