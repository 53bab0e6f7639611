using System;

namespace CyteTro.Service.Logic.DataAccess
{
    public class GetDictationPageRequest : ICloneable
    {
        public SortByFieldEnum SortByField { get; set; }
        public bool SortDescending { get; set; }

        /// <summary>
        /// Starting with 1
        /// </summary>
        public int RequestedPageNumber { get; set; }

        /// <summary>
        /// Page size
        /// </summary>
        public int RequestedPageSize { get; set; }

        /// <summary>
        /// Current count of pages listed by client is used to determine if total 
        /// records count really has been changed, because the total items
        /// count could be changed not just when some new record has been arrived,
        /// but also when the list is filtered/changed to other folder, etc., and
        /// in such a case there could be no special notification from the web server
        /// to the client.
        /// </summary>
        public int CurrentTotalPages { get; set; }

        /// <summary>
        /// If server represents UI-thread on client side, a call is manual. 
        /// If it's a background update from client service, a call is not manual. 
        /// If it's a call from WebAPI in tests, a call is not manual.
        /// </summary>
        public bool IsManual { get; set; }

        /// <summary>
        /// Used for logging server side requests/pages/modifications
        /// </summary>
        public string CallID { get; set; }

        /// <summary>
        /// Filtered view name
        /// </summary>
        public FilteredView FilteredView { get; set; }

        /// <summary>
        /// Folder id
        /// </summary>
        public string FolderId { get; set; }

        /// <summary>
        /// Last name of the field which has been filtered.
        /// </summary>
        public string SearchField { get; set; }

        /// <summary>
        /// Term which has been used in filtering.
        /// </summary>
        public string SearchTerm { get; set; }

        /// <summary>
        /// Name/Description of selected folder
        /// </summary>
        public string SelectedFolder { get; set; }
        
        /// <summary>
        /// Shallow copy: value and string members become independent, but a reference-typed member
        /// stays shared. The result is object, so callers cast it back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Omits SelectedFolder and ServerSideLoggingEnabled; any new property must be added to
        /// this string by hand.
        /// </summary>
        public override string ToString()
        {
            // SearchTerm is included verbatim, so search text appears wherever this string is
            // logged.
            return $"CallID={CallID} IsManual={IsManual} FolderId={FolderId} SearchField={SearchField} SearchTerm={SearchTerm} FilteredView={FilteredView} RequestedPageSize={RequestedPageSize} RequestedPageNumber={RequestedPageNumber} CurrentTotalPages={CurrentTotalPages} ForceTotalPageUpdate={ForceTotalPageUpdate} SortByField={SortByField} SortDescending={SortDescending}";
        }

        public bool ForceTotalPageUpdate { get; set; }

        /// <summary>
        /// Store detailed logging on the server side
        /// </summary>
        public bool ServerSideLoggingEnabled { get; set; }
    }
}
