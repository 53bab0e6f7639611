using CyteTro.WebAccess.Web.ScriptViewModels;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Hands out the file repository of the web recorder. I serves the calls that are the same for
    /// every kind of recording; Build picks the repository for the recorder mode of the request:
    /// continuing an existing dictation (RecordingContinue) or recording a new one. Each call gives
    /// a new repository, because a finish running in the background keeps its user in it.
    /// </summary>
    internal static class DictationFileRepositoryFactory
    {
        public static IDictationFileRepository I
        {
            get { return Build(null); }
        }

        public static IDictationFileRepository Build(RequestParamsBase request)
        {
            MetadataHelper metadataHelper = new MetadataHelper();
            EnterpriseWebRecordingFileManager fileManager = request != null && request.requestVMType == RequestVMTypeEnum.RecordingContinue
                ? new EnterpriseWebContinueRecordingFileManager(metadataHelper)
                : new EnterpriseWebRecordingFileManager(metadataHelper);

            return new EnterpriseWebDictationFileRepository(metadataHelper, fileManager);
        }
    }
}
