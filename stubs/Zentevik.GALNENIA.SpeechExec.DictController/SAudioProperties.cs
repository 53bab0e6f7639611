// Stand-in for the audio format description of the maker's dictation controller library (not available):
// the fields of a WAVE format header.
namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public struct SAudioProperties
	{
		public short wFormatTag;
		public short nChannels;
		public int nSamplesPerSec;
		public int nAvgBytesPerSec;
		public short nBlockAlign;
		public short wBitsPerSample;
		public string FormatName;
	}
}
