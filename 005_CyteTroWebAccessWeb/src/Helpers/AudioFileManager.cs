using System;
using System.Collections.Generic;
using System.IO;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Presents a web recording as one audio file put together from pieces of original.wav and of
    /// the append file, in the order of the chunk list. Without a chunk list the recording is
    /// original.wav alone. Positions count from the start of the file, WAV header included.
    /// Recorded data is only ever added at the end of the append file; writing changes the chunk
    /// list, never original.wav.
    /// </summary>
    public class AudioFileManager
    {
        private readonly Stream _audioStream;
        private readonly Stream _appendStream;

        /// <summary>
        /// The chunk list, keyed by the position where each piece starts in the recording; null
        /// until the first write when none was given.
        /// </summary>
        public SortedList<long, ChunkInfo> ChunkInfos { get; private set; }

        /// <summary>
        /// Position of the next Read or Write in the recording.
        /// </summary>
        public long Position { get; set; }

        /// <summary>
        /// Length of the whole recording in bytes, WAV header included.
        /// </summary>
        public long AudioLength
        {
            get
            {
                if (ChunkInfos == null)
                {
                    return _audioStream.Length;
                }

                if (ChunkInfos.Count == 0)
                {
                    return 0;
                }

                int last = ChunkInfos.Count - 1;
                return ChunkInfos.Keys[last] + ChunkInfos.Values[last].Length;
            }
        }

        public AudioFileManager(Stream audio, Stream append, SortedList<long, ChunkInfo> chunks)
        {
            _audioStream = audio;
            _appendStream = append;
            ChunkInfos = chunks;
        }

        /// <summary>
        /// Writes data at Position: inserted there when insert is set (what follows moves back),
        /// otherwise over what is there (the recording grows when the data goes past its end). A
        /// Position past the end counts as the end. Position then points behind the data.
        /// </summary>
        public void Write(byte[] data, bool insert)
        {
            List<ChunkInfo> pieces = new List<ChunkInfo>();
            if (ChunkInfos != null)
            {
                pieces.AddRange(ChunkInfos.Values);
            }
            else if (_audioStream.Length > 0)
            {
                pieces.Add(new ChunkInfo { InAppendFile = false, Offset = 0, Length = _audioStream.Length });
            }

            long position = Math.Max(0, Math.Min(Position, AudioLength));

            long appendOffset = _appendStream.Length;
            _appendStream.Write(data, 0, data.Length);
            _appendStream.Flush();

            List<ChunkInfo> result = Cut(pieces, 0, position);
            result.Add(new ChunkInfo { InAppendFile = true, Offset = appendOffset, Length = data.Length });
            result.AddRange(Cut(pieces, insert ? position : position + data.Length, long.MaxValue));

            ChunkInfos = BuildChunkList(result);
            Position = position + data.Length;
        }

        /// <summary>
        /// Reads from Position into the whole buffer; returns the number of bytes read, 0 at the
        /// end of the recording.
        /// </summary>
        public int Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            long length = AudioLength;
            while (total < count && Position < length)
            {
                Stream source;
                long sourcePosition;
                long available;
                if (ChunkInfos == null)
                {
                    source = _audioStream;
                    sourcePosition = Position;
                    available = length - Position;
                }
                else
                {
                    int index = FindChunkIndex(Position);
                    ChunkInfo chunk = ChunkInfos.Values[index];
                    long inChunk = Position - ChunkInfos.Keys[index];
                    source = chunk.InAppendFile ? _appendStream : _audioStream;
                    sourcePosition = chunk.Offset + inChunk;
                    available = chunk.Length - inChunk;
                }

                source.Seek(sourcePosition, SeekOrigin.Begin);
                int read = source.Read(buffer, offset + total, (int)Math.Min(count - total, available));
                if (read <= 0)
                {
                    // The file is shorter than the chunk list says.
                    break;
                }

                total += read;
                Position += read;
            }

            return total;
        }

        /// <summary>
        /// Index of the chunk that holds the given position (which must lie inside the recording).
        /// </summary>
        private int FindChunkIndex(long position)
        {
            IList<long> keys = ChunkInfos.Keys;
            int low = 0;
            int high = keys.Count - 1;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (keys[middle] <= position)
                {
                    low = middle;
                }
                else
                {
                    high = middle - 1;
                }
            }

            return low;
        }

        /// <summary>
        /// The parts of the given pieces that cover the recording from position "from" up to
        /// (not including) "to".
        /// </summary>
        private static List<ChunkInfo> Cut(List<ChunkInfo> pieces, long from, long to)
        {
            var result = new List<ChunkInfo>();
            long start = 0;
            foreach (ChunkInfo piece in pieces)
            {
                long end = start + piece.Length;
                long cutStart = Math.Max(start, from);
                long cutEnd = Math.Min(end, to);
                if (cutStart < cutEnd)
                {
                    result.Add(new ChunkInfo { InAppendFile = piece.InAppendFile, Offset = piece.Offset + (cutStart - start), Length = cutEnd - cutStart });
                }

                start = end;
            }

            return result;
        }

        /// <summary>
        /// Keys the pieces by their start position, joining neighbours that continue each other in
        /// the same file (as the chunks of one recording run do).
        /// </summary>
        private static SortedList<long, ChunkInfo> BuildChunkList(List<ChunkInfo> pieces)
        {
            var chunks = new SortedList<long, ChunkInfo>();
            long position = 0;
            ChunkInfo previous = null;
            foreach (ChunkInfo piece in pieces)
            {
                if (previous != null && previous.InAppendFile == piece.InAppendFile && previous.Offset + previous.Length == piece.Offset)
                {
                    previous.Length += piece.Length;
                }
                else
                {
                    previous = new ChunkInfo { InAppendFile = piece.InAppendFile, Offset = piece.Offset, Length = piece.Length };
                    chunks.Add(position, previous);
                }

                position += piece.Length;
            }

            return chunks;
        }
    }
}
