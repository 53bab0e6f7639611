using System.Reflection;
using WebLogging = global::Web.Logging;

namespace CyteTro.WebAccess.Web.Converters
{
    /// <summary>
    /// Helper class for the class that coverts wavs by converting contained streams.
    /// </summary>
    public static class ConverterHelper
    {
        #region Methods

        /// <summary>
        /// Returns the length of the PCM as bytes.
        /// </summary>
        /// <param name="outputPcmLength">length of converted pcm.</param>
        /// <returns></returns>
        public static byte[] GetPcmLengthAsBytes(int outputPcmLength)
        {
            // Little-endian 32-bit value; e.g. 70000 gives bytes 112, 17, 1, 0.
            return new byte[]
            {
                (byte)(outputPcmLength % 256),
                (byte)((outputPcmLength >> 8) % 256),
                (byte)((outputPcmLength >> 16) % 256),
                (byte)((outputPcmLength >> 24) % 256)
            };
        }

        /// <summary>
        /// Takes the raw pcm length minus 4, combines with the header length and then returns it as
        /// the byte array.
        /// </summary>
        /// <param name="headerLength">Converted dictation stream's length.</param>
        /// <param name="pcmLength">Raw dictation's length.</param>
        /// <returns></returns>
        /// 
        public static byte[] GetHeaderAndRawPcmLengthMinus4AsBytes(int headerLength, int pcmLength)
        {
            using (WebLogging.Logger logger = WebLogging.Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                // For a RIFF size field: the full file is combinedLength + 8 bytes, which the log
                // line reports.
                int combinedLength = headerLength + pcmLength - 4;
                logger.Debug("Full file length will be " + (combinedLength + 8) + " bytes", false);
                return new byte[]
               {
                    (byte)(combinedLength % 256),
                    (byte)((combinedLength >> 8) % 256),
                    (byte)((combinedLength >> 16) % 256),
                    (byte)((combinedLength >> 24) % 256)
               };
            }
        }

        public static byte[] GetPcmHeader()
        {
            // The size bytes at offsets 4 to 7 are placeholders for the caller to overwrite with
            // GetHeaderAndRawPcmLengthMinus4AsBytes.
            return new byte[]//I know it looks ugly but this is just a header.
            {
                82, 73, 70, //"RIF"
                70, 166, 9, //"F", then file size, little endian, will be replaced afterwards
                2, 0, //file size, high bytes
                87, 65, 86, 69, //"WAVE"
                102, 109, 116, 32, //"fmt "
                18, 0, 0, 0, //data size
                1, 0, //format tag
                1, 0, //channels
                128, 62, 0, 0, //samples per sec
                0, 125, 0, 0, //average bytes per second
                2, 0, //block align
                16, 0, //bits per sample
                0, 0, //extra data
                102, 97, 99, 116, //"fact"
                4, 0, 0, 0, 0, 2, 1, 0, //chunk size and sample count
                100, 97, 116, 97 //"data"
            };
        }
        #endregion
    }
}
