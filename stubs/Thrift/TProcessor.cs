using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift
{
    /// <summary>
    /// Thrift processor interface
    /// </summary>
    public interface TProcessor
    {
        /// <summary>
        /// Process an incoming message.
        /// </summary>
        /// <param name="iprot">Input protocol</param>
        /// <param name="oprot">Output protocol</param>
        /// <returns>true if success, false if failure</returns>
        bool Process(TProtocol iprot, TProtocol oprot);
    }
}
