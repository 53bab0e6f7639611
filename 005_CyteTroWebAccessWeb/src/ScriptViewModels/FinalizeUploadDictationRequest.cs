/*
 * Names the folder, file name and hierarchy of an uploaded dictation to finalize.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class FinalizeUploadDictationRequest
    {
        private string _hierarchy;

        public string FolderID { get; set; }
        public string Name { get; set; }
        public string Hierarchy
        {
            get { return _hierarchy; }
            // Assigning null stores an empty string instead.
            set { _hierarchy = value ?? ""; }
        }
    }
}
