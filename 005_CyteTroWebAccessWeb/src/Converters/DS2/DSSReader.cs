/*
 * Reads a DSS stream one frame at a time and turns each frame into PCM through a DSSFile and a
 * DS2ToPCM codec. Call open first, then read repeatedly until it returns DSSFile.DSSLIB_ENDOFFILE,
 * then close. open throws if a file is already open, and close allows open to be called again.
 */
using System;
using System.IO;
using CyteTro.Service.Logic.Audio;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Converters.DS2
{
    public class DSSReader
    {
        /// <summary>
        /// Copied from the file in open, and 0 before that.
        /// </summary>
        public int TotalLengthInMs;

        public void open(Stream inputStream)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod(), ""))
            {
                if (_SourceFile != null)
                {
                    logger.Error("File is already open in DSSReader");
                    throw new System.Exception("File is already open in DSSReader");
                }

                _SourceFile = new DSSFile(inputStream);

                int errorCode = _SourceFile.OpenRead();
                if (errorCode != DSSConverterError.DSSLIB_OK)
                {
                    logger.Error("Opening file failed in DSSReader with code: " + errorCode);
                    throw new System.Exception("Opening file failed in DSSReader with code: " + errorCode);
                }

                TotalLengthInMs = _SourceFile.TotalLengthInMs;

                logger.Debug("Creating codec");
                _QPCodec = new DS2ToPCM();
                if (!_QPCodec.Init())
                {
                    logger.Error("Initialising QualityPlay codec failed in DSSReader");
                    throw new Exception("Initialising QualityPlay codec failed in DSSReader");
                }
            }
        }

        public int read(byte[] resultBuffer)
        {
            // Each call reads one frame of DSSFile.QPFrameSize bytes and decodes it into a fixed
            // 512-byte block.
            byte[] qpFrame = new byte[DSSFile.QPFrameSize];
            byte[] pcmResult = new byte[512];

            int error = _SourceFile.ReadFrame(qpFrame, DSSFile.QPFrameSize);

            if (error != DSSConverterError.DSSLIB_OK)
            {
                // End of file is returned as a code rather than thrown, and any other failure
                // throws. Success returns 0.
                if (error == DSSFile.DSSLIB_ENDOFFILE)
                {
                    return error;
                }

                throw new Exception("Reading from source file failed in DSSReader with code " + error);
            }

            if (!_QPCodec.DecodeFrame(qpFrame, pcmResult))
            {
                throw new System.Exception("Converting QualityPlay to PCM failed in DSSReader");
            }

            // Copies all 512 bytes, so resultBuffer must hold at least 512 bytes or Array.Copy
            // throws.
            Array.Copy(pcmResult, resultBuffer, pcmResult.Length);

            return 0;
        }

        /// <summary>
        /// Acts only on fields that are not null, so it can be called when nothing is open or more
        /// than once.
        /// </summary>
        public void close()
        {
            if (_SourceFile != null)
            {
                _SourceFile.Close();
                _SourceFile = null;
            }

            if (_QPCodec != null)
            {
                _QPCodec = null;
            }
        }

        public void setInputStream(System.IO.Stream stream)
        {
            // Needs open to have run first, because _SourceFile is null before then.
            _SourceFile.SetInputStream(stream);
        }

        DSSFile _SourceFile;
        DS2ToPCM _QPCodec;
        const int AudioBlockHeaderSize = 6;
    }
}
