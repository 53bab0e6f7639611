using Zentevik.GALNENIA.SpeechExec.DictController;

namespace CyteTro.Service.Logic.Audio
{
    public enum AudioType
    {
        Unknown = 0,
        Wav = 1,
        Ds2 = 2,
        Dss = 3,
        M4a = 4,
        Wma = 5,
        Dra = 6,
        Mp3 = 7,
    }

    public enum WavAudioFormats
    {
        ZENTEVIK_ADPCM = 29273,
        PCM = 1
    }

    public class AudioHeaderData
    {
        /// <summary>
        /// Defaults to Unknown until a reader sets it.
        /// </summary>
        public AudioType Type;
        public SAudioProperties AudioProperties;

        /// <summary>
        /// Creates the properties object so Format and the Is checks can be used at once.
        /// </summary>
        public AudioHeaderData()
            : base()
        {
            AudioProperties = new SAudioProperties();
        }

        /// <summary>
        /// True only when the format tag equals the Zentevik ADPCM value; the enum value is cast to
        /// short before the compare.
        /// </summary>
        public bool IsZentevikAdpcm => AudioProperties.wFormatTag == (short)WavAudioFormats.ZENTEVIK_ADPCM;

        public bool IsPCM => AudioProperties.wFormatTag == (short)WavAudioFormats.PCM;

        /// <summary>
        /// Reads and writes the format tag stored inside AudioProperties, so both always hold the
        /// same value.
        /// </summary>
        public short Format
        {
            set
            {
                AudioProperties.wFormatTag = value;
            }
            get
            {
                return AudioProperties.wFormatTag;
            }
        }
    }
}
