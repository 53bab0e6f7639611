/*
 * Wraps a readable stream and feeds each byte read through it into a SHA-256 hash, so a reader
 * that goes to the end also produces the content hash. The stream is read-only and forward-only:
 * seeking, setting Position, writing, flushing and SetLength all throw. GetHash completes the hash
 * over the bytes read so far and belongs after the reader is done.
 */
namespace MivoRio.UploadService.Device
{
	using System;
	using System.IO;
	using System.Security.Cryptography;

	using NLog;

	internal class HashCalculationStream : Stream
	{
		private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

		public HashCalculationStream(Stream sourceStream)
		{
			logger.Enter();
			if (!sourceStream.CanRead)
				throw new ArgumentException("INTERNAL ERROR: readable string expected");

			this.SourceStream = sourceStream;
			this.HashGenerator = SHA256.Create();
		}
		public override int Read(byte[] buffer, int offset, int count)
		{
			// Only bytes actually returned are hashed, so a zero-length read at the end of the
			// stream adds nothing.
			var actualReadCount = this.SourceStream.Read(buffer, offset, count);
			if (actualReadCount > 0)
				HashGenerator.TransformBlock(buffer, offset, actualReadCount, /*outputBuffer*/null, 0);
			return actualReadCount;
		}
		public byte[] GetHash()
		{
			logger.Enter();
			// An empty final block completes the computation without adding data, so the result
			// reflects only the bytes read before this call.
			HashGenerator.TransformFinalBlock(new byte[0], 0, 0);
			return this.HashGenerator.Hash;
		}
		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => this.SourceStream.Length;
		public override long Position
		{
			get { return this.SourceStream.Position; }
			set { throw new NotSupportedException("INTERNAL ERROR: not supported for hash calculation"); }
		}
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException("INTERNAL ERROR: not supported for hash calculation"); }
		public override void Flush() { throw new NotSupportedException("INTERNAL ERROR: not supported for hash calculation"); }
		public override void SetLength(long value) { throw new NotSupportedException("INTERNAL ERROR: not supported for hash calculation"); }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException("INTERNAL ERROR: not supported for hash calculation"); }

		private Stream SourceStream;
		private SHA256 HashGenerator;
	}
}
