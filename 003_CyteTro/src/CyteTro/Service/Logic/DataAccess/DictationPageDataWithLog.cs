/*
 * Bundles one page of dictation results with updated current and total page numbers and the
 * collected log lines.
 */
using CyteTro.Service.Logic.DataAccess.Interfaces;
using System.Collections.Generic;

namespace CyteTro.Service.Logic.DataAccess
{
    public class DictationPageDataWithLog
    {
        public ISearchDictation[] Dictations { set; get; }
        public int NewCurrentPage { set; get; }
        public int NewTotalPages { set; get; }
        public List<string> LogLines { set; get; }
    }
}
