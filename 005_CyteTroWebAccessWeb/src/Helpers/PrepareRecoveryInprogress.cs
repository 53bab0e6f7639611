namespace CyteTro.WebAccess.Web.Helpers
{
    // Values must be in sync with values with the same name in java scripts and page view!!!
    public enum PrepareRecoveryInprogress
    {
        /// <summary>
        /// Values are shared with script and view by number, so each number must stay as it is.
        /// </summary>
        Not = 0,
        Copy = 1,
        FinishSuspend = 2
    }
}
