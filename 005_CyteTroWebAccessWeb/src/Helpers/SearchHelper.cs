/*
 * Builds the dictation list for one page request by narrowing the context's dictations to a view,
 * then to a search match, then sorting and paging. SearchDictations picks the view filter from the
 * request's FilteredView. It passes the result to SearchQuery when both a search field and a term
 * are given, and hands it to the repository for sorting and paging unless ApplyCount is set. The
 * filters are LINQ Where calls, so nothing is evaluated until the caller enumerates the result.
 * The current user's identity and role are read once, when the helper is constructed.
 */
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Logic.Model;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Helpers
{
	public class SearchHelper
	{
		private readonly UserInformationProvider _userInfo;
		private readonly string _userId;
		private readonly UserRole _userRole;

		public SearchHelper()
		{
			_userInfo = new UserInformationProvider();
			_userId = _userInfo.UserID;
			_userRole = _userInfo.Role;
		}

		private User GetUser()
		{
			return new User
			{
				FriendlyName = _userInfo.UserFriendlyName,
				Role = _userInfo.Role
			};
		}

		private IEnumerable<ISearchDictation> FilterFinished(GetDictationPageParams queryParams)
		{
			return queryParams.Context.Dictations.Where(d => d.State == DictationState.Completed);
		}

		private IEnumerable<ISearchDictation> FilterPending(GetDictationPageParams queryParams)
		{
			return queryParams.Context.Dictations.Where(d => d.StateGroup == DictationStates.StateGroupPending);
		}

		private IEnumerable<ISearchDictation> FilterSuspended(GetDictationPageParams queryParams)
		{
			return queryParams.Context.Dictations.Where(d => d.StateGroup == DictationStates.StateGroupSuspended);
		}

		/// <summary>
		/// Matches FolderID, ignoring case, against only the first two names of the archive
		/// subfolder list.
		/// </summary>
		private IEnumerable<ISearchDictation> ArchiveLast2Days(GetDictationPageParams queryParams)
		{
			var dicts = queryParams.Context.Dictations;
			var archiveFolderNames = FolderHelper.GetAll7ArchiveSubfolderNames().Take(2);

			return dicts.Where(d => archiveFolderNames.Any(fn => fn.compare(d.FolderID, ignoreCase: true)));
		}

		private IEnumerable<ISearchDictation> ArchiveLastWeek(GetDictationPageParams queryParams)
		{
			var dicts = queryParams.Context.Dictations;
			var archiveFolderNames = FolderHelper.GetAll7ArchiveSubfolderNames();

			return dicts.Where(d => archiveFolderNames.Any(fn => fn.compare(d.FolderID, ignoreCase: true)));
		}

		private IEnumerable<ISearchDictation> ArchiveAll(GetDictationPageParams queryParams)
		{
			// The prefix check uses the default StartsWith comparison, which is case-sensitive,
			// unlike the name matches above.
			return queryParams.Context.Dictations
				.Where(d => d.FolderID.StartsWith(FolderHelper.ArchiveSubfolderNamePrefix));
		}

		/// <summary>
		/// Any view outside these three and the three archive views makes both IsFilter and
		/// IsArchive false.
		/// </summary>
		public bool IsFilter(GetDictationPageRequest r)
		{
			return r.FilteredView == FilteredView.Finished || r.FilteredView == FilteredView.Pending || r.FilteredView == FilteredView.Suspended;
		}

		public bool IsArchive(GetDictationPageRequest r)
		{
			return r.FilteredView == FilteredView.ArchiveLastTwoDays || r.FilteredView == FilteredView.ArchiveLastWeek || r.FilteredView == FilteredView.ArchiveAll;
		}

		/// <summary>
		/// Keeps dictations whose chosen field contains the search term, ignoring case, and drops
		/// those with a null value in that field. An unrecognised SearchField returns the input
		/// unchanged.
		/// </summary>
		private IEnumerable<ISearchDictation> SearchQuery(IEnumerable<ISearchDictation> dicts, GetDictationPageRequest r)
		{
			using (var l = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
			{
				switch (r.SearchField)
				{
					case "Author":
						return dicts.Where(d => d.Author != null && d.Author.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Title":
						return dicts.Where(d => d.Title != null && d.Title.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "FileName":
						return dicts.Where(d => d.Name != null && d.Name.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "FilePath":
						return dicts.Where(d => d.Hierarchy != null && d.Hierarchy.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "WorkType":
						return dicts.Where(d => d.Worktype != null && d.Worktype.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Category":
						return dicts.Where(d => d.Category != null && d.Category.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Comment":
						return dicts.Where(d => d.Comment != null && d.Comment.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Keyword":
						return dicts.Where(d => d.Keyword != null && d.Keyword.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "DPMBarcode":
						return dicts.Where(d => d.DPMBarcode != null && d.DPMBarcode.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Custom1":
						return dicts.Where(d => d.Custom1 != null && d.Custom1.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Custom2":
						return dicts.Where(d => d.Custom2 != null && d.Custom2.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Custom3":
						return dicts.Where(d => d.Custom3 != null && d.Custom3.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Custom4":
						return dicts.Where(d => d.Custom4 != null && d.Custom4.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Custom5":
						return dicts.Where(d => d.Custom5 != null && d.Custom5.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Department":
						return dicts.Where(d => d.Department != null && d.Department.Contains(r.SearchTerm, StringComparison.OrdinalIgnoreCase));

					case "Created":
						try
						{
							// The term must be exactly year-month-day. The match is the half-open
							// range from that midnight up to the next one, and dictations without
							// a creation time are excluded.
							DateTime dt = DateTime.ParseExact(r.SearchTerm, "yyyy-MM-dd", null);
							DateTime dtEnd = dt.AddDays(1);
							return dicts.Where(d => d.CreateDateTime.HasValue ? d.CreateDateTime.Value >= dt && d.CreateDateTime.Value < dtEnd : false);
						}

						catch (Exception ex) { l.Error(ex); }

						// A term that fails to parse is logged, and the sequence falls through to
						// be returned unfiltered instead of failing the request.
						break;
				}

				return dicts;
			}
		}

		private IEnumerable<ISearchDictation> Empty()
		{
			return Enumerable.Empty<ISearchDictation>();
		}

		public virtual IEnumerable<ISearchDictation> SearchDictations(GetDictationPageParams queryParams)
		{
			using (var l = Logger.GetLogger(MethodInfo.GetCurrentMethod()))
			{
				IEnumerable<ISearchDictation> dictations = null;

				var r = queryParams.Request;
				var c = queryParams.Context;

				// A null request counts as no view, so the default branch returns every dictation
				// in the context.
				switch (r?.FilteredView ?? FilteredView.None)
				{
					case FilteredView.Finished:
						{
							dictations = FilterFinished(queryParams);
							break;
						}

					case FilteredView.Pending:
						{
							dictations = FilterPending(queryParams);
							break;
						}

					case FilteredView.Suspended:
						{
							dictations = FilterSuspended(queryParams);
							break;
						}
					case FilteredView.ArchiveLastTwoDays:
						{
							dictations = ArchiveLast2Days(queryParams);
							break;
						}

					case FilteredView.ArchiveLastWeek:
						{
							dictations = ArchiveLastWeek(queryParams);
							break;
						}

					case FilteredView.ArchiveAll:
						{
							dictations = ArchiveAll(queryParams);
							break;
						}

					default:
						{
							dictations = c.Dictations;
							break;
						}
				}

				// A null Dictations collection yields an empty sequence rather than null.
				if (dictations == null)
				{
					return Empty();
				}

				// Search runs only when both field and term are non-blank; r?. covers the
				// null-request case.
				if (!string.IsNullOrWhiteSpace(r?.SearchField) && !string.IsNullOrWhiteSpace(r.SearchTerm))
				{
					dictations = SearchQuery(dictations, r);
				}

				// Sorting and paging run only when ApplyCount is false and a request exists.
				// Otherwise the whole filtered sequence is returned without them.
				if (!queryParams.ApplyCount && r != null)
				{
					// Sorting must come before skip and take, so each page is cut from the sorted
					// order.
					dictations = queryParams.DictationRepository.ApplySorting(dictations, r.SortByField, r.SortDescending);
					dictations = queryParams.DictationRepository.ApplySkipAndTakeToQuery(dictations, r.RequestedPageNumber, r.RequestedPageSize);
				}

				return dictations;
			}
		}
	}
}
