/*
 * Writes and patches the 44-byte header of a WAV stream in place. WriteWavHeader copies the fixed
 * template and then sets the sample rate and byte rate. Once the audio length is known,
 * UpdateSizeForWavHeader fills in the two size fields, and UpdateSampleAndByteRateForWavHeader can
 * rewrite the rates. Every method seeks to absolute offsets, so the stream must be seekable, and
 * each leaves the stream open for the caller.
 */
using System.IO;
using System.Text;

namespace CyteTro.WebAccess.Web.Helpers
{
	public class PCMWAVHeaderWriter : IPCMWAVHeaderWriter
	{
		public static readonly byte[] EmptyWaveHeaderBytes = new byte[]
		{
			0x52, 0x49, 0x46, 0x46,
			0x24, 0x00, 0x00, 0x00,
			0x57, 0x41, 0x56, 0x45,
			0x66, 0x6d, 0x74, 0x20,
			0x10, 0x00, 0x00, 0x00,
			0x01, 0x00, 0x01, 0x00,
			0x80, 0x3e, 0x00, 0x00,
			0x00, 0x7d, 0x00, 0x00,
			0x02, 0x00, 0x10, 0x00,
			0x64, 0x61, 0x74, 0x61,
			0x00, 0x00, 0x00, 0x00,
		};

		// filesize							: 4 bytes
		// The filesize in bytes minus 8 bytes
		public const int FileSizePosition = 4;

		// dwSamplesPerSec					: 4 bytes
		public const int SampleRatePosition = 24;

		// dwAvgBytesPerSec					: 4 bytes
		public const int ByteRatePosition = 28;

		// subchunk2size					: 4 bytes
		// Number of bytes in the data.
		public const int DataSizePosition = 40;

		// Size of wav header
		public const int HeaderSize = 44;

		public void WriteWavHeader(Stream stream, int sampleRate)
		{
			using (var writer = new BinaryWriter(stream, Encoding.Default, leaveOpen: true))
			{
				writer.Seek(0, SeekOrigin.Begin);
				writer.Write(EmptyWaveHeaderBytes);
				writer.Seek(SampleRatePosition, SeekOrigin.Begin);
				writer.Write(sampleRate);
				// The byte rate is written as twice the sample rate, so 16000 gives 32000. The
				// stream is left at offset 32, not at HeaderSize.
				writer.Write(sampleRate*2);
			}
		}

		public void UpdateSampleAndByteRateForWavHeader(Stream stream, int sampleRate)
		{
			using (var writer = new BinaryWriter(stream, Encoding.Default, leaveOpen: true))
			{
				writer.Seek(SampleRatePosition, SeekOrigin.Begin);
				writer.Write(sampleRate);
				writer.Write(sampleRate*2);
			}
		}

		public void UpdateSizeForWavHeader(Stream stream, uint totalAudioDataByteCount)
		{
			using (var writer = new BinaryWriter(stream, Encoding.Default, leaveOpen: true))
			{
				writer.Seek(FileSizePosition, SeekOrigin.Begin);
				// The RIFF size counts everything after its own first 8 bytes: for 1000 data bytes
				// it is 1000 + 44 - 8 = 1036.
				writer.Write((totalAudioDataByteCount + HeaderSize) - 8);
				writer.Seek(DataSizePosition, SeekOrigin.Begin);
				writer.Write(totalAudioDataByteCount);
			}
		}
	}
}
