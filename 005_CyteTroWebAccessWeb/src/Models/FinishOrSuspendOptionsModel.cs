namespace CyteTro.WebAccess.Web.Models
{
    /// <summary>
    /// Model of the finish/suspend form. MoveToArchiveBySetting is only true for a finish when the
    /// user's settings move finished transcriptions to the archive.
    /// </summary>
    public class FinishOrSuspendOptionsModel
    {
        public bool IsFinish { get; set; }

        public bool MoveToArchiveBySetting { get; set; }
    }
}
