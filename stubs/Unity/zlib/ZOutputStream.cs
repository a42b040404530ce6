// Stand-in for ComponentAce's zlib port (ComponentAce.Compression.Libs.zlib), which no registry
// serves: ZOutputStream deflates or inflates what is written to it into the wrapped stream,
// handing the work on to System.IO.Compression's ZLibStream.
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
	public class ZOutputStream : Stream
	{
		private readonly Stream output;
		private readonly bool compress;
		private readonly MemoryStream pending = new MemoryStream();
		private bool closed;

		/// <summary>Inflates what is written to it into output.</summary>
		public ZOutputStream(Stream output)
		{
			this.output = output;
		}

		/// <summary>Deflates what is written to it into output at the given level.</summary>
		public ZOutputStream(Stream output, int level)
		{
			this.output = output;
			compress = true;
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return !closed; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

		public override void Write(byte[] buffer, int offset, int count)
		{
			pending.Write(buffer, offset, count);
		}

		public override void Flush() { }

		public override void Close()
		{
			if (closed)
				return;
			closed = true;
			byte[] result;
			if (compress)
			{
				MemoryStream packed = new MemoryStream();
				using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
					z.Write(pending.GetBuffer(), 0, (int)pending.Length);
				result = packed.ToArray();
			}
			else
			{
				pending.Position = 0;
				MemoryStream unpacked = new MemoryStream();
				using (ZLibStream z = new ZLibStream(pending, CompressionMode.Decompress, true))
					z.CopyTo(unpacked);
				result = unpacked.ToArray();
			}
			output.Write(result, 0, result.Length);
			output.Flush();
			base.Close();
		}

		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}

	public static class zlibConst
	{
		public const int Z_DEFAULT_COMPRESSION = -1;
	}
}
