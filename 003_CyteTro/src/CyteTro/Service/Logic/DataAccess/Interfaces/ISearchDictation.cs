using System;

namespace CyteTro.Service.Logic.DataAccess.Interfaces
{
  /// <summary>
  /// Dictation entry used for search and listing; the fields in the region are stored in the
  /// DictInfo.ds2 file.
  /// </summary>
  public interface ISearchDictation
  {
    string ID { get; set; }

    #region Data that is stored to the DictInfo.ds2 file
    string Author { get; set; }
    string Name { get; set; }
    string Title { get; set; }
    string Worktype { get; set; }
    string Category { get; set; }
    string Comment { get; set; }
    string Keyword { get; set; }
    string DPMBarcode { get; set; }
    string Custom1 { get; set; }
    string Custom2 { get; set; }
    string Custom3 { get; set; }
    string Custom4 { get; set; }
    string Custom5 { get; set; }
    string Department { get; set; }

    /// <summary>
    /// This can be null in some cases e.g after a reset
    /// </summary>
    DateTime? CreateDateTime { get; set; }
    #endregion

    /// <summary>
    /// Stores the time of upload to the Playlist
    /// </summary>
    DateTime UploadDateTime { get; set; }

    /// <summary>
    /// Stores the time of the last change of this entity in UTC time
    /// </summary>
    DateTime LastChangeDateTimeUtc { get; set; }

    /// <summary>
    /// This is used to check for problems that could be raised by 
    /// third party applications. This ist just used mostly for error handling.
    /// </summary>
    int TSLastDictationErrorCode { get; set; }

    /// <summary>
    /// Length in milliseconds, as TotalLengthInMs gives it for DSS files.
    /// </summary>
    int SoundLengthInMsec { get; set; }
    /// <summary>
    /// Priority taken from DS2 headers is 0 to 15.
    /// </summary>
    int Priority { get; set; }

    /// <summary>
    /// Read-only; derived by the implementation.
    /// </summary>
    int StateGroup { get; }

    int State { get; set; }

    string FolderID { get; set; }
    string Hierarchy { get; set; }

    /// <summary>
    /// The underlying dictation object, untyped.
    /// </summary>
    object Dictation { get; }
  }
}
