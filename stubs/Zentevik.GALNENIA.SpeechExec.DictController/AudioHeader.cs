// Stand-in for the audio header reading of the maker's dictation controller library (not
// available): the format of a RIFF/WAVE file from its "fmt " chunk and the size of its "data"
// chunk. Other audio files (DSS, DS2, MP3...) give their extension as format name and no format.
using System.IO;
using System.Text;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public class AudioHeader : IDictationFileAudioInformation
	{
		public SAudioProperties Properties;

		public long DataLength;

		public short FormatTag => Properties.wFormatTag;
		public string FormatName => Properties.FormatName;
		public short Channels => Properties.nChannels;
		public int SamplesPerSec => Properties.nSamplesPerSec;
		public int AvgBytesPerSec => Properties.nAvgBytesPerSec;
		public short BlockAlign => Properties.nBlockAlign;
		public short BitsPerSample => Properties.wBitsPerSample;

		/// <summary>The header of the file; a missing file gives an empty header.</summary>
		public static AudioHeader Read(string path)
		{
			var header = new AudioHeader();
			header.Properties.FormatName = Path.GetExtension(path).TrimStart('.').ToUpperInvariant();
			if (!File.Exists(path))
			{
				return header;
			}
			using (var reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				if (reader.BaseStream.Length < 12 || ReadTag(reader) != "RIFF")
				{
					return header;
				}
				reader.ReadInt32();
				if (ReadTag(reader) != "WAVE")
				{
					return header;
				}
				while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
				{
					string chunk = ReadTag(reader);
					long size = reader.ReadUInt32();
					long next = reader.BaseStream.Position + size + (size & 1);
					if (chunk == "fmt ")
					{
						header.Properties.wFormatTag = reader.ReadInt16();
						header.Properties.nChannels = reader.ReadInt16();
						header.Properties.nSamplesPerSec = reader.ReadInt32();
						header.Properties.nAvgBytesPerSec = reader.ReadInt32();
						header.Properties.nBlockAlign = reader.ReadInt16();
						header.Properties.wBitsPerSample = reader.ReadInt16();
						header.Properties.FormatName = header.Properties.wFormatTag == 1 ? "PCM" : "WAVE format " + header.Properties.wFormatTag;
					}
					else if (chunk == "data")
					{
						// A recording still being written may declare more than is there yet.
						header.DataLength = System.Math.Min(size, reader.BaseStream.Length - reader.BaseStream.Position);
						break;
					}
					reader.BaseStream.Position = next;
				}
			}
			return header;
		}

		private static string ReadTag(BinaryReader reader)
		{
			return Encoding.ASCII.GetString(reader.ReadBytes(4));
		}
	}
}
