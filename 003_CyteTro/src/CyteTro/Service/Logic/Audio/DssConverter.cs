/*
 * Parses DSS and DS2 dictation streams block by block. Open reads two 512-byte header blocks, and
 * CheckHeader identifies the container by the signature at bytes 1 to 3 and the vendor by the
 * licensee id. It copies length, creation time, priority, barcode and work type into public
 * fields, then skips any further header blocks. After that, ReadFrame hands out fixed-size frames,
 * calling ReadAudioBlock to load, byte-swap and check the next non-empty block whenever the
 * current one runs out. A frame that crosses a block boundary is held in the overflow buffer and
 * finished from the next block.
 */
using CyteTro.Service.Logic.Model;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace CyteTro.Service.Logic.Audio
{
  /// <summary>
  /// Status codes returned by the DSSFile reading methods alongside its own end-of-file code; zero
  /// means success.
  /// </summary>
  public class DSSConverterError
  {
    public static int DSSLIB_OK = 0;
    public static int DSSLIB_FILEOPERATIONERROR_OPENFILE = 107;
    public static int DSSLIB_FILEOPERATIONERROR_TOOFEWDATA = 110;
    public static int DSSLIB_FILEOPERATIONERROR_READ = 109;
    public static int DSSLIB_INVALIDFILE_ENCODING = 103;
  }

  /// <summary>
  /// Reads Grundig, Zentevik or Olympus DSS streams, or DS2 streams.
  /// </summary>
  public class DSSFile
  {
    private Stream _inputStream;
    /// <summary>
    /// Byte offset inside the current audio block where its first frame starts, derived from the
    /// block's bit-position fields.
    /// </summary>
    private int _AudioBlockDataStartPosition;
    /// <summary>
    /// Count of leading bytes of a split frame held in _OverflowBlock; the next block supplies the
    /// rest and the count is then reset to zero.
    /// </summary>
    private int _OverflowDataLength;
    private int _NumberOfFramesInAudioBlock;
    private int _CurrentFrameInAudioBlock;
    private bool _IsQualityPlay;

    /// <summary>
    /// Count of 512-byte header blocks at the start of the stream, taken from byte 0 of the first
    /// block.
    /// </summary>
    public int NumberOfHeaders;

    public static int QPFrameSize = 56;
    public static int AudioBlockHeaderSize = 6;
    public static int DSSLIB_OK = 0;
    /// <summary>
    /// Distinct from every DSSConverterError code.
    /// </summary>
    public static int DSSLIB_ENDOFFILE = 10000;
    public static int DSS_BlockSize = 512;

    private const byte Zentevik_LicenseeID_Value = 3;
    private const byte Olympus_LicenseeID_Value = 2;
    private const byte Grundig_LicenseeID_Value = 1;

    // First Block of Header
    private const int Header1_NumberOfHeaders_Index = 0;
    private const int Header1_LicenseeId_Index = 8;
    private const int Header1_Created_Index = 38;
    private const int Header1_Priority_Index = 69;  //Created + 31
    /// <summary>
    /// Set by CheckHeader from offset 8 of the first header; stays -1 until then.
    /// </summary>
    public int LicenseeId = -1;

    // Second Block of Header
    private const int Header2_CompressionMode_Index = 16;
    private const int Header2_LengthOfDictation_Index = 18;

    private const int Header2_ProductId_Index = 2;
    public short ProductId = -1;

    private const int Header2_Barcode_Index = 34;
    private const int Header2_Barcode_Length = 30;

    private const int Header2_WorkType_Index = 154;
    private const int Header2_WorkType_Length = 30;
    public string WorkType = string.Empty;

    private byte[] _Header1 = new byte[DSS_BlockSize];
    private byte[] _Header2 = new byte[DSS_BlockSize];
    private byte[] _AudioBlockBuffer = new byte[DSS_BlockSize];
    /// <summary>
    /// Sized for one 56-byte frame, so a split frame can carry at most that many bytes over.
    /// </summary>
    private byte[] _OverflowBlock = new byte[QPFrameSize];

    //Zentevik DSS files contain following information
    public int TotalLengthInMs;
    public int Priority;
    public DateTime? Created;
    public string Barcode;

    /// <summary>
    /// Create an instance of this class with a readable binary stream as source.
    /// </summary>
    /// <param name="inputStream">Has to be opened.</param>
    public DSSFile(Stream inputStream)
    {
      if (inputStream == null)
      {
        throw (new ArgumentException("inputStream"));
      }
      _inputStream = inputStream;
      // -1 acts as a sentinel: CheckHeader throws if no vendor branch overwrites it.
      TotalLengthInMs = -1;
      Priority = 0;
      WorkType = string.Empty;
      Barcode = string.Empty;
    }

    public int OpenRead()
    {
      return Open(false);
    }

    public int Open(bool forUpdate)
    {
      // Both headers must be read before CheckHeader, which parses them and then consumes the
      // remaining header blocks, leaving the stream at the first audio block.
      int ret = ReadBlock(_Header1);
      if (ret != DSSLIB_OK)
        return ret;

      ret = ReadBlock(_Header2);
      if (ret != DSSLIB_OK)
        return ret;

      ret = CheckHeader();
      if (ret != DSSLIB_OK)
        return ret;

      return DSSLIB_OK;
    }

    public int ReadBlock(byte[] buffer)
    {
      try
      {
        MemoryStream ms = new MemoryStream(DSS_BlockSize);
        byte[] data = new byte[DSS_BlockSize];

        int pos = DSS_BlockSize;
        int n = 0;

        // Everytime trying to read the exact length.
        while (pos > 0 && ((n = _inputStream.Read(data, 0, pos)) > 0) && ms.Length < DSS_BlockSize)
        {
          ms.Write(data, 0, n);
          pos -= n;
        }

        // A stream that ends before the block is full, even partway through it, reports end of
        // file.
        if (n <= 0)
          return DSSLIB_ENDOFFILE;

        if (ms.Length != DSS_BlockSize)
          return DSSConverterError.DSSLIB_FILEOPERATIONERROR_TOOFEWDATA;

        // GetBuffer returns the internal array, which can be longer than the data, so only the
        // first 512 bytes are copied.
        data = ms.GetBuffer();
        Array.Copy(data, buffer, DSS_BlockSize);
      }
      catch
      {
        // Any exception while reading becomes the read-error code instead of propagating.
        return DSSConverterError.DSSLIB_FILEOPERATIONERROR_READ;
      }
      return DSSConverterError.DSSLIB_OK;
    }

    private short GetShort(byte[] buf, int index)
    {
      // Little-endian 16-bit read: bytes 0x34, 0x12 give 0x1234, which is 4660.
      return (short)(((buf[index + 1] & 0xff) << 8) + buf[index]);
    }

    private int GetInt(byte[] buf, int index)
    {
      // Little-endian 32-bit read; a set top bit in the fourth byte makes the result negative.
      return (
        (buf[index + 0] & 0xff) +
        ((buf[index + 1] & 0xff) << 8) +
        ((buf[index + 2] & 0xff) << 16) +
        ((buf[index + 3] & 0xff) << 24)
        );
    }

    private string GetString(byte[] buf, int index, int length)
    {
      // Decodes with code page 850 and cuts at the first NUL, so padded fixed-width fields return
      // only their text.
      var str = new string(Encoding.GetEncoding(850).GetChars(buf.Skip(index).Take(length).ToArray()));
      int i = str.IndexOf('\0');
      if (i >= 0)
        str = str.Substring(0, i);
      return str;
    }

    private DateTime? GetDateTime(byte[] buf, int index)
    {
      try
      {
        // Expects twelve digits YYMMDDhhmmss; a two-digit year below 95 gets 2000 added, any other
        // gets 1900, so 07 gives 2007 and 98 gives 1998.
        string sdate = GetString(buf, index, 12);
        int year = int.Parse(sdate.Substring(0, 2));
        int month = int.Parse(sdate.Substring(2, 2));
        int day = int.Parse(sdate.Substring(4, 2));
        // A zero month or day marks an unset date and yields null.
        if (month == 0 || day == 0)
        {
          return null;
        }
        int hour = int.Parse(sdate.Substring(6, 2));
        int minute = int.Parse(sdate.Substring(8, 2));
        int second = int.Parse(sdate.Substring(10, 2));
        year += (year < 95 ? 2000 : 1900);
        return new DateTime(year, month, day, hour, minute, second);
      }
      catch
      {
        // Non-digit text or out-of-range parts also yield null instead of an exception.
        return null;
      }
    }

    private bool IsZentevik(byte[] buf)
    {
      // Each vendor check compares the 32-bit licensee id at offset 8 of the first header block.
      return GetInt(_Header1, Header1_LicenseeId_Index) == Zentevik_LicenseeID_Value;
    }

    private bool IsOlympus(byte[] buf)
    {
      return GetInt(_Header1, Header1_LicenseeId_Index) == Olympus_LicenseeID_Value;
    }

    private bool IsGrundig(byte[] buf)
    {
      return GetInt(_Header1, Header1_LicenseeId_Index) == Grundig_LicenseeID_Value;
    }

    private bool IsDss()
    {
      // The signature sits at bytes 1 to 3; byte 0 holds the header count.
      return _Header1[1] == 'd' && _Header1[2] == 's' && _Header1[3] == 's';
    }

    private bool IsDs2()
    {
      // The 'enc' signature is accepted as DS2 as well.
      return (_Header1[1] == 'd' && _Header1[2] == 's' && _Header1[3] == '2') ||
             (_Header1[1] == 'e' && _Header1[2] == 'n' && _Header1[3] == 'c');

    }

    public int CheckHeader()
    {
      if (!IsDss() && !IsDs2())
      {
        // Unlike the other checks, this throws rather than returning a status code.
        throw new Exception("No valid dss or ds2 header found.");
      }

      LicenseeId = GetInt(_Header1, Header1_LicenseeId_Index);
      if (IsOlympus(_Header1))
      {
        // Olympus length is read directly from the first four bytes of the second header.
        TotalLengthInMs = GetInt(_Header2, 0);
      }
      else if (IsZentevik(_Header1))
      {
        TotalLengthInMs = GetInt(_Header2, Header2_LengthOfDictation_Index);
        Created = GetDateTime(_Header1, Header1_Created_Index);
        ProductId = GetShort(_Header2, Header2_ProductId_Index);

        if (IsDs2())
        {
          // A byte is never negative, so only values above 15 are reset to 0.
          Priority = Convert.ToInt32(_Header1[Header1_Priority_Index]);
          if (Priority < 0 || Priority > 15)
            Priority = 0;

          Barcode = GetString(_Header2, Header2_Barcode_Index, Header2_Barcode_Length);
          WorkType = GetString(_Header2, Header2_WorkType_Index, Header2_WorkType_Length);
        }
      }
      else if (IsGrundig(_Header1))
      {
        // Grundig stores the length as six digits hhmmss at offset 62; '012030' gives (3600 + 1200
        // + 30) * 1000 = 4830000 ms, while non-digit text throws here.
        string s = GetString(_Header1, 62, 6);
        int h = Convert.ToInt32(s.Substring(0, 2));
        int m = Convert.ToInt32(s.Substring(2, 2));
        int sec = Convert.ToInt32(s.Substring(4, 2));
        TotalLengthInMs = (h * 60 * 60 + m * 60 + sec) * 1000;
      }

      // Catches both a negative stored length and an unrecognised licensee, which leaves the
      // constructor's -1 in place.
      if (TotalLengthInMs < 0)
      {
        throw new Exception("Invalid audio length in file.");
      }

      NumberOfHeaders = _Header1[Header1_NumberOfHeaders_Index];
      if (IsZentevik(_Header1) && NumberOfHeaders >= 2)
      {
        // Quality play is set only for Zentevik files with at least two headers, when the
        // compression mode is 6.
        _IsQualityPlay = GetShort(_Header2, Header2_CompressionMode_Index) == 6;
      }

      // Next blocks in stream are header3, header4, .. header[n]
      // The audio data begin after N-Header via blocks (DSS_BlockSize).
      // Skip next N-HeaderBlocks, if available 
      byte[] buffer;
      buffer = new byte[DSS_BlockSize];

      // Header blocks beyond the two already read are consumed and discarded; with 0, 1 or 2
      // headers nothing is skipped.
      for (int i = 0; i < NumberOfHeaders - 2; i++)
      {
        ReadBlock(buffer);
      }
      return DSSLIB_OK;
    }

    /// <summary>
    /// Reads the next audio block from the file.
    /// </summary>
    public int ReadAudioBlock()
    {
      int ret;
      bool hasContent;
      do
      {
        ret = ReadBlock(_AudioBlockBuffer);
        if (ret != DSSLIB_OK) return ret;

        // All-zero blocks are passed over until a block with data arrives or reading fails.
        hasContent = _AudioBlockBuffer.Any(b => b != 0);

      } while (!hasContent);
      // looks that Zentevik stores the 16-bit PCM audio data in audio blocks swapped high/low
      SwapBytes(_AudioBlockBuffer);

      // The compression method has to fit.
      if (_AudioBlockBuffer[5] != 6)
        return DSSConverterError.DSSLIB_INVALIDFILE_ENCODING;

      int start15;
      int start11_0;
      // Builds two 12-bit bit positions: start15 from byte 0 and the high nibble of byte 1, and
      // start11_0 from the low nibble of byte 1 and byte 2, shifted left 4. The first non-zero
      // one, divided by 8, is the byte offset, so bytes 0x03, 0x00 give 48 bits, offset 6, just
      // past the block header.
      start15 = (_AudioBlockBuffer[0] << 4) + ((_AudioBlockBuffer[1] & 0xf0) >> 4);
      start11_0 = ((_AudioBlockBuffer[1] & 0xf) << 8) + _AudioBlockBuffer[2];
      start11_0 <<= 4;
      _AudioBlockDataStartPosition = (start15 != 0 ? start15 : start11_0) / 8;
      int count = _AudioBlockBuffer[3];
      // The frame count comes from byte 3, falling back to byte 4 when byte 3 is 0 or 0xFF.
      if (count == 0 || count == 0xFF)
      {
        count = _AudioBlockBuffer[4];
      }

      //After playing the *last* audio block of a Zentevik file *or* after playing the whole file
      //and pressing Rewind, the data of the *first* audio block is played again (significant in case of Quality Play).
      if (count == 0xFF)
      {
        count = 0;
      }
      _NumberOfFramesInAudioBlock = count;
      _CurrentFrameInAudioBlock = 0;

      // Frames may run past the block by at most one frame minus a byte. With start 6, ten 56-byte
      // frames end at 566 and pass, but eleven end at 622, so the block is treated as holding no
      // frames.
      if (_AudioBlockDataStartPosition + _NumberOfFramesInAudioBlock * QPFrameSize > DSS_BlockSize + QPFrameSize - 1)
      {
        _NumberOfFramesInAudioBlock = 0;
      }

      return DSSLIB_OK;
    }

    /// <summary>
    /// Read the next frame of audio data.
    /// </summary>
    /// <param name="frameData">Buffer to read the frame data into.</param>
    /// <param name="frameSize">Number of bytes per frame.</param>
    public int ReadFrame(byte[] frameData, int frameSize)
    {
      // Sometime a audio block contains 0 frames - but not empty.	
      // Loop until number of frames per block is > 0
      while (_NumberOfFramesInAudioBlock <= _CurrentFrameInAudioBlock || _NumberOfFramesInAudioBlock == 0)
      {
        // Keeps loading blocks until one has frames left; any non-OK status, end of file included,
        // goes straight back to the caller.
        int ret = ReadAudioBlock();
        if (ret != DSSLIB_OK) return ret;
      }

      // Completes a frame split by the previous call: the saved tail goes first, then the rest
      // comes from just after the new block's 6-byte header.
      if (_OverflowDataLength > 0)
      {
        Array.Copy(_OverflowBlock, 0, frameData, 0, _OverflowDataLength);
        Array.Copy(_AudioBlockBuffer, AudioBlockHeaderSize, frameData, _OverflowDataLength, frameSize - _OverflowDataLength);
        _OverflowDataLength = 0;
        return DSSLIB_OK;
      }

      // Assumes every frame has frameSize bytes, counted from the block's start offset.
      int pos = _AudioBlockDataStartPosition + _CurrentFrameInAudioBlock * frameSize;
      // Standard code. There are blocks of 512 byte size
      if (pos <= DSS_BlockSize - frameSize)
      {
        Array.Copy(_AudioBlockBuffer, pos, frameData, 0, frameSize);
        _CurrentFrameInAudioBlock++;
        return DSSLIB_OK;
      }
      else
      {
        // Here the frame crosses the block end. For example, start 6 and frame 9 of 56 bytes give
        // pos 510, so 2 bytes are saved and the recursive call loads the next block and takes the
        // other 54.
        _OverflowDataLength = DSS_BlockSize - pos;
        Array.Copy(_AudioBlockBuffer, pos, _OverflowBlock, 0, _OverflowDataLength);
        _CurrentFrameInAudioBlock++;
        return ReadFrame(frameData, frameSize);
      }
    }

    public void SwapBytes(byte[] buffer)
    {
      // Swaps every byte pair of one whole 512-byte block, whatever the buffer's length.
      int len = DSS_BlockSize / 2;

      for (int i = 0; i < len; i++)
      {
        byte tmp = buffer[i * 2];
        buffer[i * 2] = buffer[i * 2 + 1];
        buffer[i * 2 + 1] = tmp;
      }
    }

    public void Close()
    {
      if (_inputStream != null)
        _inputStream.Close();
    }

    public void SetInputStream(Stream inputStream)
    {
      // Replaces the source without resetting any header or block state.
      _inputStream = inputStream;
    }
  }
}
