/*
 * Carries one dictation's header format data plus sound length, priority, barcode, work type and
 * optional creation time.
 */
using System;

namespace CyteTro.Service.Logic.Audio
{
  public class AudioMetadata
  {
    public AudioHeaderData AudioHeaderData { get; set; }
    public int SoundLength { get; set; }
    public int Priority { get; set; }
    public string Barcode { get; set; }
    public string WorkType { get; set; }
    public DateTime? Created { get; set; }
  }
}
