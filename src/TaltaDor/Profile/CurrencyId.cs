/*
 * Wraps a string as a currency identifier with value equality, so two ids are equal exactly when
 * their strings are equal. A string converts to it implicitly. A null or empty Value counts as
 * invalid.
 */
using UnityEngine;
using TaltaDor.Profile;

namespace TaltaDor.Profile
{
	public struct CurrencyId
	{
		public string Value;

		public bool isValid
		{
			get
			{
				return !string.IsNullOrEmpty(Value);
			}
		}

		public override bool Equals(object obj)
        {
			// A raw string or any other boxed type compares unequal here, even with the same text.
			return (obj is CurrencyId) && this == (CurrencyId)obj;
        }

		public override int GetHashCode()
        {
            // A default instance, whose Value is null, hashes as 0.
            return Value == null ? 0 : Value.GetHashCode();
        }

		public static implicit operator CurrencyId(string path)
		{
			return new CurrencyId
			{
				Value = path
			};
		}

		public static bool operator ==(CurrencyId x, CurrencyId y)
		{
			return x.Value == y.Value;
		}

		public static bool operator !=(CurrencyId x, CurrencyId y)
		{
			return !(x == y);
		}
	}
}
