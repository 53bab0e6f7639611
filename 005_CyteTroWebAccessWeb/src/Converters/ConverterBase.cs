/*
 * Serves converted audio as a readable stream that starts at a requested byte offset and stops at
 * a fixed full length. Subclasses pass produced chunks to AppendToOutput, which uses
 * ConvertedByteCount as the position in the whole output to drop bytes before the range start, cut
 * bytes past the full length and queue the rest in memory. Read hands out bytes from the front of
 * that queue and removes them. SetLengthAndWriteHeaderIfNeeded must run before chunks are
 * appended, since it fixes the full length and moves the count past the header.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Converters
{
	public abstract class ConverterBase : Stream
	{
		/// <summary>
		/// Total length of the converted output; while it is zero, AppendToOutput keeps nothing.
		/// </summary>
		protected long _fullFileLength;
		protected readonly Stream _input;
		protected readonly MemoryStream _output;
		public int ConvertedByteCount;
		public Exception Exception;
		protected int _rangeFrom;
		protected HttpResponseBase _response;
		protected long _actPos;

		protected ConverterBase(Stream input, int rangeFrom, HttpResponseBase response)
		{
			_rangeFrom = rangeFrom;
			_input = input;
			_response = response;
			_output = new MemoryStream();
		}

		public override void Close()
		{
			_input.Close();
			base.Close();
		}

		/// <summary>
		/// Copies up to count bytes from the queue start, then rebuilds the queue from what is
		/// left; with 10 queued and count 4, it returns 4 and keeps the last 6.
		/// </summary>
		protected int ReadAndTruncateOutput(byte[] buffer, int offset, int count)
		{
			_output.Seek(0, SeekOrigin.Begin);
			var bytesRead = _output.Read(buffer, offset, count);
			var outputContent = _output.ToArray();
			_output.SetLength(0);
			_output.Write(outputContent, bytesRead, outputContent.Length - bytesRead);
			return bytesRead;
		}

		protected void AppendToOutput(byte[] data)
		{
			using (Logger log = Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
			{
				// A chunk across the range start is queued from the range start on.
				if (ConvertedByteCount < _rangeFrom && ConvertedByteCount + data.Length > _rangeFrom)
				{
					data = data.Skip(_rangeFrom - ConvertedByteCount).ToArray();
					ConvertedByteCount = _rangeFrom;
				}

				if (ConvertedByteCount >= _rangeFrom)
				{
					_output.Seek(0, SeekOrigin.End);
					// A chunk that stays below the full length is written whole; one that reaches
					// or passes it is copied byte by byte until the count hits the cap, so with
					// cap 1000, count 990 and 20 bytes, only 10 are kept.
					if (ConvertedByteCount + data.Length < _fullFileLength)
					{
						_output.Write(data, 0, data.Length);
						ConvertedByteCount += data.Length;
					}
					else
					{
						for (int i = 0; i < data.Length; i++)
						{
							if (ConvertedByteCount >= _fullFileLength)
							{
								log.Debug("FullFileLength " + _fullFileLength + " has been exceeded, subsequent data will be ignored.", false, false);
								return;
							}

							_output.WriteByte(data[i]);
							ConvertedByteCount++;
						}
					}
				}
				else
				{
					// Chunks wholly before the range start only advance the count.
					ConvertedByteCount += data.Length;
				}
			}
		}

		/// <summary>
		/// Records the full output length without changing any stream.
		/// </summary>
		public override void SetLength(long fullFileLength)
		{
			_fullFileLength = fullFileLength;
		}

		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		public override void Flush()
		{
		}

		public override long Position
		{
			get
			{
				return _actPos;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public override long Length
		{
			get
			{
				return _fullFileLength;
			}
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return 0;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			_input.Write(buffer, offset, count);
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return ReadAndTruncateOutput(buffer, offset, count);
		}

		protected virtual int GetOutputPcmLength()
		{
			return 0;
		}

		protected void SetLengthAndWriteHeaderIfNeeded(bool writeHeader)
		{
			using (var log = Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
			{
				byte[] headerContent = ConverterHelper.GetPcmHeader();
				int outputPcmLength = GetOutputPcmLength();
				log.Debug("outputPcmLength=" + outputPcmLength, false, false);
				log.Debug("headerContent.length=" + headerContent.Length, false, false);
				// The default GetOutputPcmLength returns zero, so a subclass that does not
				// override it always fails here.
				if (outputPcmLength == 0)
				{
					throw new ZeroDurationFileException();
				}

				// A length set earlier is kept; otherwise it is header, PCM data and the four
				// length bytes.
				if (_fullFileLength == 0)
				{
					SetLength(headerContent.Length + outputPcmLength + 4);
				}

				log.Debug("FullFileLength=" + _fullFileLength, false, false);

				if (writeHeader)
				{
					byte[] rawPcmLength = ConverterHelper.GetPcmLengthAsBytes(outputPcmLength);
					byte[] headerToAppend = ConverterHelper.GetHeaderAndRawPcmLengthMinus4AsBytes(headerContent.Length, outputPcmLength);
					// Bytes 4 to 7 of the header are replaced with a size computed from the header
					// and PCM lengths.
					headerContent[4] = headerToAppend[0];
					headerContent[5] = headerToAppend[1];
					headerContent[6] = headerToAppend[2];
					headerContent[7] = headerToAppend[3];
					_output.Write(headerContent, 0, headerContent.Length);
					_output.Write(rawPcmLength, 0, rawPcmLength.Length);
				}
				// The header counts toward the cap and the range start, also when a later range
				// skips it, so the audio continues after it.
				ConvertedByteCount = headerContent.Length + 4;
			}
		}
	}
}
