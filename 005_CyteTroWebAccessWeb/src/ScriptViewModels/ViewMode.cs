namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    /// <summary>
    /// View modes of a request beyond those RequestVMTypeEnum names. DownloadDictation is sent
    /// when the properties of a dictation are changed from the downloaded-dictation view.
    /// </summary>
    public static class ViewMode
    {
        public const RequestVMTypeEnum DownloadDictation = RequestVMTypeEnum.DownloadDictation;
    }
}
