// Stand-in for the Thrift runtime's transports: the base, and one over a pair of streams.
using System.IO;

namespace Thrift.Transport
{
	public abstract class TTransport
	{
		public abstract int Read(byte[] buf, int off, int len);
		public abstract void Write(byte[] buf, int off, int len);

		public void ReadAll(byte[] buf, int off, int len)
		{
			for (int got = 0; got < len; )
			{
				int n = Read(buf, off + got, len - got);
				if (n <= 0)
					throw new EndOfStreamException();
				got += n;
			}
		}
	}

	public class TStreamTransport : TTransport
	{
		readonly Stream input, output;

		public TStreamTransport(Stream input, Stream output) { this.input = input; this.output = output; }

		public override int Read(byte[] buf, int off, int len) { return input.Read(buf, off, len); }
		public override void Write(byte[] buf, int off, int len) { output.Write(buf, off, len); }
	}
}
