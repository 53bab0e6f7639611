/*
 * Wraps a FileInfo and exposes its path, name, size, creation time as text, and the size rounded
 * up to a 16-byte block.
 */
using System.IO;

namespace MivoRio.UploadService.Device
{
    /// <summary>
    /// Wrapper for FileInfo to expose a simpler interface
    /// </summary>
    internal class UploadFileInfo
    {
        public UploadFileInfo(FileInfo info)
        {
            this.FileInfo = info;
        }

        public FileInfo FileInfo { get; }

        public string FullPath => FileInfo.FullName;

        public string FileName => Path.GetFileName(FileInfo.FullName);

        public long Size => FileInfo.Length;

        public long EncryptedSize
        {
            get
            {
                // Rounds up to the next multiple of 16: a 100-byte file has slack 4 and gives 112,
                // while 32 stays 32 and 0 stays 0.
                var slack = Size % 16;
                if (slack == 0)
                    return Size;

                return Size + 16 - slack;
            }
        }

        /// <summary>
        /// Uses the UTC creation time, so the text does not depend on the local time zone.
        /// </summary>
        public string CreationTimeString => FileInfo.CreationTimeUtc.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
