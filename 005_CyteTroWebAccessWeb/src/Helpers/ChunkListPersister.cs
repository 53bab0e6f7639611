using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Writes a chunk list as text and reads it back. One line per chunk:
    /// "position;O|A;offset;length", where O stands for original.wav and A for the append file,
    /// e.g. "0;O;0;44" and "44;A;0;32000".
    /// </summary>
    public class ChunkListPersister
    {
        private const char Separator = ';';
        private const string OriginalFile = "O";
        private const string AppendFile = "A";

        public string SaveToString(SortedList<long, ChunkInfo> chunks)
        {
            var result = new StringBuilder();
            foreach (KeyValuePair<long, ChunkInfo> chunk in chunks)
            {
                result.Append(chunk.Key.ToString(CultureInfo.InvariantCulture)).Append(Separator)
                    .Append(chunk.Value.InAppendFile ? AppendFile : OriginalFile).Append(Separator)
                    .Append(chunk.Value.Offset.ToString(CultureInfo.InvariantCulture)).Append(Separator)
                    .Append(chunk.Value.Length.ToString(CultureInfo.InvariantCulture)).Append('\n');
            }

            return result.ToString();
        }

        public SortedList<long, ChunkInfo> LoadFromString(string s)
        {
            var chunks = new SortedList<long, ChunkInfo>();
            foreach (string line in s.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split(Separator);
                if (fields.Length != 4 || (fields[1] != OriginalFile && fields[1] != AppendFile))
                {
                    throw new FormatException("Invalid chunk list line: " + line);
                }

                chunks.Add(long.Parse(fields[0], CultureInfo.InvariantCulture), new ChunkInfo
                {
                    InAppendFile = fields[1] == AppendFile,
                    Offset = long.Parse(fields[2], CultureInfo.InvariantCulture),
                    Length = long.Parse(fields[3], CultureInfo.InvariantCulture)
                });
            }

            return chunks;
        }
    }
}
