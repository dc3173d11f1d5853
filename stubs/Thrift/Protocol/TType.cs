namespace Thrift.Protocol
{
	/// <summary>
	/// Stored as a byte on the wire; gaps at 5, 7 and 9 are unassigned, so those bytes match no
	/// member.
	/// </summary>
	public enum TType : byte
	{
		/// <summary>
		/// Abstract end of structure marker.
		/// </summary>
		Stop = 0,

		/// <summary>
		/// Only Stop ends a struct; Void is a separate code.
		/// </summary>
		Void = 1,
		Bool = 2,
		Byte = 3,
		Double = 4,

		I16 = 6,
		I32 = 8,
		I64 = 10,
		String = 11,
		Struct = 12,
		Map = 13,
		Set = 14,
		List = 15,
	}
}
