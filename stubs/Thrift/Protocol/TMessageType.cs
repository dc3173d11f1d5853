using System;
using Thrift.Protocol;

namespace Thrift.Protocol
{
	/// <summary>
	/// Numbering starts at 1; 0 is not a valid message type.
	/// </summary>
	public enum TMessageType
	{
		// Call message type
		Call = 1,

		// Reply message type
		Reply = 2,

		// Exception message type
		Exception = 3,

		// Oneway message type (no reply expected)
		Oneway = 4
	}
}
