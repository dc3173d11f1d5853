/*
 * Declares a factory that builds a protocol over a given transport.
 */
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Protocol
{
	/// <summary>
	/// Prototype.
	/// </summary>
	public interface TProtocolFactory
	{
		TProtocol GetProtocol(TTransport trans);
	}
}
