/*
 * Selects, orders and pages dictation entries read from the data context passed to the base class.
 * The two query methods filter Context.Dictations by State, and GetReminders narrows an existing
 * query to recent changes. ApplySorting and ApplySkipAndTakeToQuery take such a sequence and
 * return a new one, so a caller can chain filter, sort and page. Sorting before paging keeps each
 * page's contents consistent. All of these use deferred LINQ, so nothing is read or ordered until
 * the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Logic.Model;

namespace CyteTro.Service.Logic.DataAccess
{
    public class DictationRepository : RepositoryBase, IDictationRepository
    {
        public DictationRepository(IDataContext context) : base(context)
        {
        }

        public virtual IEnumerable<ISearchDictation> ApplySorting(IEnumerable<ISearchDictation> relevantDictFiles, SortByFieldEnum sortyByField, bool isDescending)
        {
            // Entries with TSLastDictationErrorCode above zero come first, because descending
            // order puts true before false. Every branch below adds its keys with ThenBy, so this
            // error-first split always stays the primary key, and isDescending never reverses it.
            IOrderedEnumerable<ISearchDictation> orderedRelevantDictFiles = relevantDictFiles.OrderByDescending(x => x.TSLastDictationErrorCode > 0);

            switch (sortyByField)
            {
                case SortByFieldEnum.Name:
                    // Only the chosen field follows isDescending. The tie-breaker, Author here and
                    // Name in the other cases, always stays ascending.
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Name).ThenBy(x => x.Author) : orderedRelevantDictFiles.ThenBy(x => x.Name).ThenBy(x => x.Author);
                    break;
                case SortByFieldEnum.Author:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Author).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Author).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.WorkType:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Worktype).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Worktype).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Priority:
                    // Priority is reduced to two buckets, so values 0 to 7 tie with each other.
                    // Example: priorities 3 and 9 map to 1 and 2, so ascending order puts 3 first.
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Priority > 7 ? 2 : 1).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Priority > 7 ? 2 : 1).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Pending:
                    // Each StateGroup case puts its own group first, then one other group, then
                    // everything else. Here 10 maps to 1, 20 to 2, and any other value to 3. The
                    // InProgress and Finished cases rotate the same pattern: 20, then 30; and 30,
                    // then 10.
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.StateGroup == 10 ? 1 : x.StateGroup == 20 ? 2 : 3).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.StateGroup == 10 ? 1 : x.StateGroup == 20 ? 2 : 3).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.InProgress:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.StateGroup == 20 ? 1 : x.StateGroup == 30 ? 2 : 3).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.StateGroup == 20 ? 1 : x.StateGroup == 30 ? 2 : 3).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Finished:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.StateGroup == 30 ? 1 : x.StateGroup == 10 ? 2 : 3).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.StateGroup == 30 ? 1 : x.StateGroup == 10 ? 2 : 3).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Created:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.CreateDateTime).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.CreateDateTime).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.SoundLength:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.SoundLengthInMsec).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.SoundLengthInMsec).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.FilePath:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Hierarchy).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Hierarchy).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Title:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Title).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Title).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Category:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Category).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Category).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Comment:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Comment).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Comment).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Custom1:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Custom1).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Custom1).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Custom2:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Custom2).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Custom2).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Custom3:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Custom3).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Custom3).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Custom4:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Custom4).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Custom4).ThenBy(x => x.Name);
                    break;
                case SortByFieldEnum.Custom5:
                    relevantDictFiles = isDescending ? orderedRelevantDictFiles.ThenByDescending(x => x.Custom5).ThenBy(x => x.Name) : orderedRelevantDictFiles.ThenBy(x => x.Custom5).ThenBy(x => x.Name);
                    break;
                default:
                    // Any unlisted enum value sorts by creation time, then Name, both ascending,
                    // and ignores isDescending.
                    relevantDictFiles = orderedRelevantDictFiles.ThenBy(x => x.CreateDateTime).ThenBy(x => x.Name);
                    break;
            }
            return relevantDictFiles;
        }

        public virtual IEnumerable<ISearchDictation> ApplySkipAndTakeToQuery(IEnumerable<ISearchDictation> relevantDictFiles, int pageNumber, int defaultTakeNumber)
        {
            if (pageNumber > 0)
            {
                // pageNumber is one-based. Example: page 3 with defaultTakeNumber 20 skips 40
                // entries and returns entries 41 to 60, or fewer if the sequence ends sooner.
                return relevantDictFiles.Skip((pageNumber - 1) * defaultTakeNumber).Take(defaultTakeNumber);
            }
            // A pageNumber of zero or below falls back to the first page rather than producing a
            // negative skip.
            return relevantDictFiles.Take(defaultTakeNumber);
        }

        public IEnumerable<ISearchDictation> GetAllUnreadDictationQueryForAuthor(User user)
        {
            // The result is filtered only by State 5, so it contains the same entries whichever
            // user is passed.
            return Context.Dictations.Where(d => d.State == 5);
        }

        public IEnumerable<ISearchDictation> GetAllUnreadDictationQueryForTranscriptionist(User user)
        {
            // Entries with State 2 or State 6 are included. As with the author query, the user
            // argument does not change the result.
            return Context.Dictations.Where(d => d.State == 2 || d.State == 6);
        }

        public IEnumerable<ISearchDictation> GetReminders(IEnumerable<ISearchDictation> baseDictationQuery, DateTime? lastPageDataLoadTimeUtc)
        {
            // When lastPageDataLoadTimeUtc is null, the predicate is false for every entry, so the
            // result is empty. Otherwise it keeps entries changed at or after that time, orders
            // them newest first and returns at most three.
            return baseDictationQuery.Where(dict => (lastPageDataLoadTimeUtc.HasValue && dict.LastChangeDateTimeUtc >= lastPageDataLoadTimeUtc)).OrderByDescending(dict => dict.LastChangeDateTimeUtc).Take(3);
        }
    }
}
