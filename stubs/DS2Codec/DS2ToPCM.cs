// Stand-in for the DSS/DS2 ("QualityPlay") decoder that DSSReader calls (not available): each frame
// becomes one block of 16-bit PCM silence, so the output has the length that the file's frames (and
// its header) give, but no sound.
using System;

namespace CyteTro.WebAccess.Web.Converters.DS2
{
	public class DS2ToPCM
	{
		public bool Init()
		{
			return true;
		}

		public bool DecodeFrame(byte[] qpFrame, byte[] pcmResult)
		{
			if (qpFrame == null || pcmResult == null)
			{
				return false;
			}
			Array.Clear(pcmResult, 0, pcmResult.Length);
			return true;
		}
	}
}
