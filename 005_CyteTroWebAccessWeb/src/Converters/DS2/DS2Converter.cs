using System.IO;
using System.Web;
using CyteTro.Service.Logic.Audio;

namespace CyteTro.WebAccess.Web.Converters.DS2
{
	public class DS2Converter : ConverterBase
	{
		readonly DSSReader _dssReader;
		readonly byte[] _result;

		public DS2Converter(Stream input, int rangeFrom, HttpResponseBase response)
				: base(input, rangeFrom, response)
		{
			_result = new byte[DSSFile.DSS_BlockSize];
			_dssReader = new DSSReader();
			_dssReader.open(_input);

			// Writes the header only for a request starting at byte 0. Later ranges skip past it
			// through ConvertedByteCount.
			SetLengthAndWriteHeaderIfNeeded(rangeFrom == 0);
		}

		protected override int GetOutputPcmLength()
		{
			// DS2 has 8 bit but we want 16 bit, so we double it
			return _dssReader.TotalLengthInMs * 32;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int nResult = DSSFile.DSSLIB_OK;
			while (_output.Length < count && ConvertedByteCount < _fullFileLength && (nResult = _dssReader.read(_result)) != DSSFile.DSSLIB_ENDOFFILE)
			{
				AppendToOutput(_result);
			}

			// After the end of the DS2 data, silence is queued behind what is left, up to the full
			// length, so the output has the announced length and then ends.
			if (nResult == DSSFile.DSSLIB_ENDOFFILE)
			{
				while (_output.Length < count && ConvertedByteCount < _fullFileLength)
				{
					AppendToOutput(new byte[count]);
				}
			}
			return base.Read(buffer, offset, count);
		}
	}
}
