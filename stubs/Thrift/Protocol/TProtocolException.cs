// Stand-in for the Thrift runtime's TProtocolException.
using System;

namespace Thrift.Protocol
{
	public class TProtocolException : Exception
	{
		public const int INVALID_DATA = 1;
		public const int NEGATIVE_SIZE = 2;

		public TProtocolException(int type) : base("Thrift protocol error " + type) { Type = type; }
		public int Type { get; private set; }
	}
}
