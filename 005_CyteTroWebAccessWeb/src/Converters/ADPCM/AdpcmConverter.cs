/*
 * Serves PCM decoded from an ADPCM source as a readable stream. The constructor scans the input
 * for the "data" tag and reads the four-byte little-endian length after it. It sets the output
 * length to four times that length and passes the base whether the request starts at offset 0.
 * Each Read decodes input chunks through a single Adpcm instance, whose filter state carries
 * across chunks, appends the result to the base output buffer, and lets base.Read hand out the
 * bytes.
 */
using System;
using System.IO;
using System.Web;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Converters.ADPCM
{
    public class AdpcmConverter : ConverterBase
    {
        /// <summary>
        /// Serves first as a sliding window while searching for the tag, then as storage for the
        /// four length bytes.
        /// </summary>
        private readonly byte[] _lastFourBytes = new byte[4];
        private byte _numOfAdpcmLengthBytesRead = 0;
        private int _rawAdpcmLength;
        private int _numOfReadRawAdpcmBytes;
        private int _outputPcmLength;
        private readonly Adpcm _adpcm;

        public AdpcmConverter(Stream input, int rangeFrom, HttpResponseBase response) : base(input, rangeFrom, response)
        {
            _adpcm = new Adpcm();

            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                // The tag search and the length read both consume _input in sequence, so the order
                // matters: the length is read from the bytes right after the tag.
                if (!FindDataMarker())
                {
                    logger.Error("Cannot find data marker");
                    throw new AudioConversionException("Cannot find data marker");
                }

                if (!ReadLength())
                {
                    logger.Error("Cannot read length");
                    throw new AudioConversionException("Cannot read length");
                }
                SetLengthAndWriteHeaderIfNeeded(rangeFrom == 0);
            }
        }

        protected override int GetOutputPcmLength()
        {
            return _outputPcmLength;
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                // Keeps decoding until the buffered output covers count or the converted bytes
                // reach the full length. The stream may return fewer bytes than requested, so only
                // numOfRead bytes are decoded.
                while (_output.Length < count && ConvertedByteCount < _fullFileLength)
                {
                    var data = new byte[count];
                    int numOfRead = _input.Read(data, 0, count);
                    if (numOfRead > 0)
                    {
                        var d = new byte[numOfRead];
                        Array.Copy(data, d, numOfRead);
                        byte[] result = Decode(d);
                        AppendToOutput(result);
                    }
                    else
                    {
                        // Past the end of the input, silence fills the output up to the full length.
                        AppendToOutput(new byte[count]);
                    }
                }
                return base.Read(buffer, offset, count);
            }
        }

        /// <summary>
        /// Returns false if cannot find marker.
        /// At the end of this method actPos is on the first byte after marker
        /// </summary>
        /// <returns></returns>
        private bool FindDataMarker()
        {
            _actPos = 0;
            bool ret = false;
            // Searches at most 256 bytes. The method returns false at end of stream or when the
            // tag is not in that span.
            while (!ret && _actPos < 256)
            {
                int c = _input.ReadByte();
                if (c == -1)
                {
                    return false;
                }

                byte b = (byte)c;
                // Shifts the window left by one byte so that index 3 always holds the latest byte
                // and the four entries can be compared against "data".
                _lastFourBytes[0] = _lastFourBytes[1];
                _lastFourBytes[1] = _lastFourBytes[2];
                _lastFourBytes[2] = _lastFourBytes[3];
                _lastFourBytes[3] = b;
                if (_lastFourBytes[0] == 'd' && _lastFourBytes[1] == 'a' && _lastFourBytes[2] == 't' && _lastFourBytes[3] == 'a')
                {
                    ret = true;
                }
                _actPos++;
            }

            return ret;
        }

        private bool ReadLength()
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                bool ret = false;
                _actPos = 0;
                while (!ret && _actPos < 256)
                {
                    int iByte = _input.ReadByte();
                    if (iByte == -1)
                    {
                        return false;
                    }

                    _lastFourBytes[_numOfAdpcmLengthBytesRead] = (byte)iByte;
                    _numOfAdpcmLengthBytesRead++;
                    _actPos++;
                    // The loop ends after exactly four bytes. For example, the bytes 00 10 00 00
                    // give 4096 ADPCM bytes and 16384 PCM bytes.
                    ret = _numOfAdpcmLengthBytesRead == 4;

                    if (ret)
                    {
                        _rawAdpcmLength = _adpcm.GetExpectedRawAdpcmLength(_lastFourBytes[0] & 0xff, _lastFourBytes[1] & 0xff, _lastFourBytes[2] & 0xff, _lastFourBytes[3] & 0xff);
                        logger.Debug("Raw adpcm length: " + _rawAdpcmLength + " bytes");
                        _outputPcmLength = _adpcm.GetFullRawPcmLength(_rawAdpcmLength);
                        logger.Debug("Raw pcm length will be: " + _outputPcmLength + " bytes");
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Decodes data from ADPCM to PCM
        /// </summary>
        /// <param name="data">array of raw ADPCM bytes</param>
        /// <returns>array of converted PCM bytes</returns>
        private byte[] Decode(byte[] data)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                try
                {
                    int actPos = 0;
                    var d = new int[data.Length];
                    // Widens each byte to an int in the range 0..255 for Adpcm, and counts the
                    // bytes consumed for the progress log.
                    for (int i = 0; i < d.Length; i++)
                    {
                        d[i] = data[actPos] & 0xff;
                        actPos++;
                        _numOfReadRawAdpcmBytes++;
                    }
                    byte[] ret = _adpcm.DoDecode(d, d.Length);
                    logger.Debug("Converted " + d.Length + " bytes (" + _numOfReadRawAdpcmBytes + "/" + _rawAdpcmLength + ") to "
                                    + ret.Length + " bytes.");
                    return ret;
                }
                catch (ZeroDurationFileException)
                {
                    return new byte[0];
                }
                catch (Exception e)
                {
                    //nastavím délku streamu na -1 - čímž kliedntovi dám najevo, že byla chyba
                    SetLength(-1);
                    throw new AudioConversionException(e);
                }
            }
        }
    }
}
