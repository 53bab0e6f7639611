namespace CyteTro.WebAccess.Web.Helpers
{
    using System.IO;

    /// <summary>
    /// Defines methods for adding a WAV PCM header to a data stream.
    /// </summary>
    public interface IPCMWAVHeaderWriter
    {
        /// <summary>
        /// Writes a WAV header for a data stream with unknown size.
        /// </summary>
        /// <param name="stream">Stream to write the header in.</param>
        /// <param name="sampleRate">Sample rate of the audio content.</param>
        /// <remarks>
        /// Assumes one channel and
        /// encoding <see cref="Zentevik.PSP.SpeechExec.SpeechFileHeaders.BaseAudioChunkFormatCode.LittleEndianPCM"/>.
        /// Writes zeros instead of actual sizes which are unknown for data streams.
        /// Use <see cref="UpdateSizeForWavHeader(Stream, uint)"/> when you know the size of the data or the size isn't
        /// relevant any longer.
        /// </remarks>
        void WriteWavHeader(Stream stream, int sampleRate);

        /// <summary>
        /// Rewrites the sample rate and the byte rate derived from it; with one channel, 16-bit PCM
        /// at 8000 Hz gives 16000 bytes per second.
        /// </summary>
        void UpdateSampleAndByteRateForWavHeader(Stream stream, int sampleRate);

        /// <summary>
        /// Writes the actual size into an existing WAV header.
        /// </summary>
        /// <param name="stream">Stream to write actual size into.</param>
        /// <param name="totalAudioDataByteCount">
        /// Actual size value to write into the stream.
        /// </param>
        void UpdateSizeForWavHeader(Stream stream, uint totalAudioDataByteCount);
    }
}
