/*
 * Queries unread dictations for an author or a transcriptionist user, filters reminders against a
 * last-load time, and pages and sorts any dictation sequence. Every query method takes or returns
 * IEnumerable, so the calls can be chained, and Context exposes the data they work on.
 */
using System;
using System.Collections.Generic;

namespace CyteTro.Service.Logic.DataAccess.Interfaces
{
  public interface IDictationRepository
  {
    IEnumerable<ISearchDictation> GetAllUnreadDictationQueryForAuthor(Model.User user);
    IEnumerable<ISearchDictation> GetAllUnreadDictationQueryForTranscriptionist(Model.User user);
    IEnumerable<ISearchDictation> GetReminders(IEnumerable<ISearchDictation> baseDictationQuery, DateTime? lastPageDataLoadTimeUtc);
    IEnumerable<ISearchDictation> ApplySkipAndTakeToQuery(IEnumerable<ISearchDictation> relevantDictFiles, int pageNumber, int defaultTakeNumber);
    IEnumerable<ISearchDictation> ApplySorting(IEnumerable<ISearchDictation> relevantDictFiles, SortByFieldEnum sortyByField, bool isDescending);

    /// <summary>
    /// Returns the data context that the repository is working with
    /// </summary>
    IDataContext Context { get; }
  }
}
