namespace CyteTro.Service.Logic.DataAccess
{
  /// <summary>
  /// Values are sent by number; 6, 9 and 10 are not used, so keep the existing numbers.
  /// </summary>
  public enum FilteredView
  {
    None = 0,
    /// <summary>
    /// Recordings which are suspended (state == 5) will be returned
    /// </summary>
    Suspended = 1,
    /// <summary>
    /// Recordings which are finished (state == 8) will be returned
    /// </summary>
    Finished = 2,
    /// <summary>
    /// Recordings in queue, pending and suspended (state == 3,4 und 5) will be returned
    /// </summary>
    Pending = 3,
    /// <summary>
    /// Only Finished and Suspended Recordings will be returned, Deleted and Wait states will be skipped
    /// </summary>
    General = 4,
    /// <summary>
    /// Returns all Recordings including Wait, Deleted and every other state
    /// </summary>
    Archived = 5,
    FilterPending = 7,
    FilterFinished = 8,
    FilterSuspended = 11,
    /// <summary>
    /// Add for frontend limited in Frame-Grid
    /// </summary>
    GenericVirtual = 12,
    /// <summary>
    /// Archive view for results limitted to the last two days
    /// </summary>
    ArchiveLastTwoDays = 13,
    /// <summary>
    /// Archive view for results limitted to the last week
    /// </summary>
    ArchiveLastWeek = 14,
    /// <summary>
    /// Show DSS Archive View including the Reseller Folder
    /// </summary>
    ArchiveAll = 15,
    /// <summary>
    /// Helper Enum for Detecting the right stored Procedure for the query
    /// </summary>
    ArchiveSubfolder = 16,
    Root = 17,
    Filter = 18,
  }
}
