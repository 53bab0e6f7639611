/*
 * Passes an input stream through unchanged from a range start. A file input is seeked to the start
 * in the constructor and then read and seeked directly; any other input is read in chunks that go
 * through AppendToOutput, which drops bytes before the start and stops at the full length.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Converters
{
	public sealed class SeekConverter : ConverterBase
	{
	    readonly bool _isFile;

		public SeekConverter(Stream input, int rangeFrom, HttpResponseBase response) : base(input, rangeFrom, response)
		{
			_isFile = (input is FileStream);
			if (_isFile && rangeFrom > 0)
			{
				input.Seek(rangeFrom, SeekOrigin.Begin);
			}
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			if (_isFile)
			{
				return _input.Seek(offset, origin);
			}
			else
			{
				return base.Seek(offset, origin);
			}
		}

		public override bool CanSeek
		{
			get
			{
				return _isFile;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return false;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			if (_isFile)
			{
				return _input.Read(buffer, offset, count);
			}
			else
			{
				using (Logger.GetLogger(MethodInfo.GetCurrentMethod(), ""))
				{
					// For non-file input the count starts at zero here, so SetLength must give a
					// nonzero full length first or nothing is read.
					while (_output.Length < count && ConvertedByteCount < _fullFileLength)
					{
						byte[] inputContent = new byte[count];
						int bytesRead = _input.Read(inputContent, 0, count);
						if (bytesRead > 0)
						{
							byte[] data = new byte[bytesRead];
							Array.Copy(inputContent, data, bytesRead);
							// actPos is the actual position within the input file, may be behind or in front of ConvertedByteCount
							// if you did not read input data.
							_actPos += bytesRead;

							AppendToOutput(data);
						}
						else
						{
							// An empty read ends the input; whatever is queued is still returned.
							break;
						}
					}
					return ReadAndTruncateOutput(buffer, offset, count);
				}
            }
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			//do nothing, we will never write
		}
	}
}
