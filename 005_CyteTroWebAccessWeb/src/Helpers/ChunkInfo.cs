namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// One piece of a web recording: Length bytes taken from original.wav, or from the append file
    /// when InAppendFile is set, starting at Offset in that file. A chunk list keys each piece by
    /// the position where it starts in the recording (WAV header included).
    /// </summary>
    public class ChunkInfo
    {
        public bool InAppendFile { get; set; }
        public long Offset { get; set; }
        public long Length { get; set; }
    }
}
