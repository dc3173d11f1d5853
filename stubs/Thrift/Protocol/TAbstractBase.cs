/*
 * Declares Write, the serialization half of Thrift's struct contract, as the library does.
 */
namespace Thrift.Protocol
{
	public interface TAbstractBase
	{
		void Write(TProtocol tProtocol);
	}
}
