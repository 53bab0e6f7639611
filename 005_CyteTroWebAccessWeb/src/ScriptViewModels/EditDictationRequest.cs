/*
 * Identifies the dictation an edit request targets by ID, directory, hierarchy, name, download ID
 * and hash.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class EditDictationRequest : RequestParamsBase
    {
        private string _hierarchy;

        public string DictationID { get; set; }
        public string DirectoryID { get; set; }
 
        public string Hierarchy
        {
            get { return _hierarchy; }
            // Assigning null stores an empty string, but a Hierarchy that is never assigned stays
            // null.
            set { _hierarchy = value ?? ""; }
        }

		public string Name { get; set; }
		public int DownloadID { get; set; }
        public string Hash { get; set; }
		public EditDictationType EditDictationType { get; set; }

	}
}
