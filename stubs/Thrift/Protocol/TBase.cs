/*
 * Adds Read to TAbstractBase, completing the two-way serialization contract.
 */
namespace Thrift.Protocol
{
	public interface TBase : TAbstractBase
	{
		void Read(TProtocol tProtocol);
	}
}
