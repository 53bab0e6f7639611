/*
 * Holds a position and a length, both 32-bit, for WAV data.
 */
using System;

namespace CyteTro.Service.Logic.Audio
{
  public class WavDataPositionAndLength
  {
    public Int32 Position { get; set; }
    public Int32 Length { get; set; }
  }
}
