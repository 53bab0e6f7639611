/*
 * Groups a user, a dictation repository, a page request and a count flag into one parameter
 * object.
 */
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Logic.Model;

namespace CyteTro.Service.Logic.DataAccess
{
    public class GetDictationPageParams
    {
        public User User { get; set; }
        public IDictationRepository DictationRepository { get; set; }
        public GetDictationPageRequest Request { get; set; }
        public bool ApplyCount { get; set; }

        /// <summary>
        /// Read through the repository on each access, so it yields null when no repository is set
        /// rather than throwing.
        /// </summary>
        public IDataContext Context { get { return DictationRepository?.Context; } }
    }
}
