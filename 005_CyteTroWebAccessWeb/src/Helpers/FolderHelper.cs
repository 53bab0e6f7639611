/*
 * Builds the folder tree shown to a user from the session folders held by UserInformationProvider,
 * keyed by folder ID. GetFolders adds root nodes in a fixed order. First comes My Dictations,
 * holding the workflow folders, then a Filters node with three fixed filters. Generic and Archive
 * groups follow only when such folders exist, and finally the method marks a folder to reselect
 * and records SelectedFolderID. Each real folder node gets a FolderDetailedInfo from
 * GetDetailedInfoForFolder, computed in parallel, which combines path availability with the
 * dictation cache state. Static helpers derive archive subfolder names as ARCH_ plus a yyyyMMdd
 * local date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Trace = Zentevik.GALNENIA.SpeechExec.Trace;
using CyteTro.Core.Web;
using CyteTro.Service.Logic;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.CacheManagement;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Managers.FolderAvailability;
using CyteTro.WebAccess.Web.Models;
using CyteTro.WebAccess.Web.Properties;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using TaskExtension = System.Threading.Tasks.TaskExtensions;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class FolderHelper
    {
        #region Constants

        /// <summary>
        /// These IDs label the fixed tree nodes; FolderIdMyDictations is also the fallback for
        /// SelectedFolderID when nothing is reselected.
        /// </summary>
        public static string FolderIdMyDictations = "treenode_folder_mydictations";
        public static string FolderIdGeneric = "treenode_folder_generic";
        public static string FolderIdArchive = "treenode_folder_archive";
        public static string FilterFolderIdPending = "treenode_filter_pending";
        public static string FilterFolderIdSuspended = "treenode_filter_suspended";
        public static string FilterFolderIdFinished = "treenode_filter_finished";
        public static string ArchiveFolderLast2Days = "treenode_archive_last2days";
        public static string ArchiveFolderLastWeek = "treenode_archive_lastweek";
        public static string ArchiveFolderAll = "treenode_archive_all";
        /// <summary>
        /// Together with the yyyyMMdd date, this prefix forms names such as ARCH_ followed by eight
        /// digits.
        /// </summary>
        public static string ArchiveSubfolderNamePrefix = "ARCH_";

        #endregion

        private readonly UserInformationProvider _userInfoProv;

        #region Public Properties

        /// <summary>
        /// Set only at the end of a successful GetFolders call, after the tree has been built.
        /// </summary>
        public string SelectedFolderID { get; private set; }

        #endregion

        #region Private Functions

        /// <summary>
        /// Keeps the session folders whose type is in folderTypes, in dictionary enumeration order,
        /// and then attaches the detailed info for each one.
        /// </summary>
        private List<CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder> GetDetailedInfoForFolders(
            WebAccessFolderType[] folderTypes)
        {
            var userFolders = _userInfoProv.UserFolders;

            var folders = new List<CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder>();

            foreach (var userFolder in userFolders)
            {
                if (folderTypes.Any(f => f == userFolder.Value.FolderItem.Type))
                {
                    folders.Add(new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(userFolder.Key,
                        userFolder.Value.FolderItem.DisplayName,
                        GetFilteredViewFromFolderType(userFolder.Value.FolderItem.Type)));
                }
            }

            // The language is read once on the calling thread and passed to every parallel worker.
            var currentLanguage = LanguageHelper.GetAndMapCookieLang();
            // Each iteration writes only to its own folder object. The ID lookup inside cannot
            // miss, because the IDs come from the same userFolders dictionary; any exception
            // thrown in a worker surfaces wrapped in an AggregateException.
            Parallel.ForEach(folders,
                subfolder =>
                {
                    subfolder.data.DetailedInfo = GetDetailedInfoForFolder(subfolder.id, userFolders,
                        currentLanguage);
                });
            return folders;
        }

        public virtual CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder[] GetFolders(string folderIDToReselect)
        {
            Trace.LogEnter(nameof(FolderHelper), nameof(GetFolders));

            try
            {
                // Only these four workflow types count toward My Dictations; Generic and Archive
                // folders are collected separately below.
                WebAccessFolderType[] folderTypes = { WebAccessFolderType.Finished, WebAccessFolderType.AuthorSuspended, WebAccessFolderType.Pending, WebAccessFolderType.TypistSuspended };
                var folders = GetDetailedInfoForFolders(folderTypes);

                // A user with no workflow folder gets FolderListException, even if Generic or
                // Archive folders exist.
                if (folders.Count == 0)
                {
                    throw new FolderListException();
                }

                // My dictations
                var foldersRoot = new List<CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder>
            {
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FolderIdMyDictations, Strings.FolderMyDictations, FilteredView.Root, folders.ToArray())
                    {
                // My Dictations is the only root created opened and selected; every other group is
                // opened but disabled.
                state = CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder.OpenedSelected
                    }
            };

                // Filters
                foldersRoot.Add(new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(null, Strings.FolderFilters,
                    FilteredView.Filter,
                    new[]
                    {
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FilterFolderIdPending, Strings.FilterPending,
                    FilteredView.FilterPending),
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FilterFolderIdSuspended, Strings.FilterSuspended,
                    FilteredView.FilterSuspended),
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FilterFolderIdFinished, Strings.FilterFinished,
                    FilteredView.FilterFinished)
                    })
                    {
                        // The Filters group has a null ID, and its three children are fixed filter
                        // views, not session folders.
                        state = CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder.OpenedDisabled
                    });

                // Generic
                folders = GetDetailedInfoForFolders(new[] { WebAccessFolderType.General });
                // The Generic group is omitted entirely when the user has no General folders.
                if (folders.Count > 0)
                {
                    foldersRoot.Add(new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FolderIdGeneric, Strings.FolderGeneric, FilteredView.GenericVirtual, folders.ToArray())
                    {
                        state = CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder.OpenedDisabled
                    });
                }

                // Archive
                folders = GetDetailedInfoForFolders(new[] { WebAccessFolderType.Archive, WebAccessFolderType.ArchiveSubfolder });
                if (folders.Count > 0)
                {
                    // Archive root folder
                    foldersRoot.Add(new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(FolderIdArchive, "ARCHIVE pseudo",
                        FilteredView.Filter, folders.ToArray())
                    {
                        state = CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder.OpenedDisabled
                    });


                    // Archive's folders
                    var folderViews = GetArchiveFolderViews(folders.FirstOrDefault());

                    // Archive's Root + folders and filters        
                    var archiveRoot = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(null, Strings.FolderArchived, FilteredView.Filter, folderViews)
                    {
                        state = CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder.OpenedDisabled
                    };

                    // A second, null-ID root holds the three date-range views. Their detailed info
                    // is copied from the first entry of the combined archive list, which may be
                    // either an Archive or an ArchiveSubfolder folder, depending on dictionary
                    // order.
                    foldersRoot.Add(archiveRoot);
                }

                // Add "Selected" attribute on the folder selected by the user
                bool isFolderToReselect = !string.IsNullOrWhiteSpace(folderIDToReselect) && folderIDToReselect != Guid.Empty.ToString();
                // Null, whitespace and the empty GUID string
                // "00000000-0000-0000-0000-000000000000" all count as no folder to reselect.
                if (isFolderToReselect)
                {
                    foldersRoot.SelectFolder(folderIDToReselect);
                }

                // Without a folder to reselect (null, whitespace or an empty GUID) it is My Dictations.
                SelectedFolderID = isFolderToReselect ? folderIDToReselect : FolderIdMyDictations;
                return foldersRoot.ToArray();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // The exception is logged and rethrown with its original stack, so
                // SelectedFolderID keeps its previous value.
                throw;
            }
        }

        /// <summary>
        /// Builds three views: last two days, last week and all. Each one takes a copy of the
        /// archive root's detailed info marked ReadyForDisplay, plus a tooltip-style name listing
        /// the covered subfolders.
        /// </summary>
        private CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder[] GetArchiveFolderViews(CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder archiveRootFolder)
        {
            Trace.LogEnter(nameof(FolderHelper), nameof(GetArchiveFolderViews));

            // Get all 7 archive subfolder names
            string[] subfolderNames = FolderHelper.GetAll7ArchiveSubfolderNames();

            // Get FolderDetailedInfo object from archiveRootFolder
            CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo detailedInfo = archiveRootFolder?.data?.DetailedInfo;

            // Create last 2 days folder
            var archiveFolderLast2Days = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(ArchiveFolderLast2Days,
                Strings.ArchiveLast2Days, FilteredView.ArchiveLastTwoDays);
            archiveFolderLast2Days.data.DetailedInfo =
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(detailedInfo,
                    FolderAccessibleState.ReadyForDisplay);
            // Index 0 of the names is today and index 1 is yesterday, so this lists
            // "ARCH_<yesterday>, ARCH_<today>" after a line break.
            archiveFolderLast2Days.data.DetailedInfo.FriendlyNameFromXML =
                Strings.ArchiveSubfolders + ":<br/>" + subfolderNames[1] + ", " + subfolderNames[0];

            // Create last week folder
            var archiveFolderLastWeek = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(ArchiveFolderLastWeek,
                Strings.ArchiveLastWeek, FilteredView.ArchiveLastWeek);
            archiveFolderLastWeek.data.DetailedInfo =
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(detailedInfo,
                    FolderAccessibleState.ReadyForDisplay);
            // Indexes 6 to 0 span seven calendar days including today, shown as an
            // oldest-to-newest range.
            archiveFolderLastWeek.data.DetailedInfo.FriendlyNameFromXML =
                Strings.ArchiveSubfolders + ":<br/>" + subfolderNames[6] + " - " + subfolderNames[0];

            // Create all subfolders folder
            var archiveFolderAll = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder(ArchiveFolderAll, Strings.ArchiveAll,
                FilteredView.ArchiveAll);
            archiveFolderAll.data.DetailedInfo =
                new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(detailedInfo,
                    FolderAccessibleState.ReadyForDisplay);
            archiveFolderAll.data.DetailedInfo.FriendlyNameFromXML = Strings.ArchiveAll;

            // The returned order sets the display order: last two days, last week, all.
            return new CyteTro.WebAccess.Web.ScriptViewModels.Folders.Folder[]
            {
            archiveFolderLast2Days,
            archiveFolderLastWeek,
            archiveFolderAll
            };
        }

        private FilteredView GetFilteredViewFromFolderType(WebAccessFolderType folderType)
        {
            Trace.LogEnter(nameof(FolderHelper), nameof(GetFilteredViewFromFolderType));
            // Both suspended types map to one Suspended view; any type not listed here throws
            // NotSupportedException.
            switch (folderType)
            {
                case WebAccessFolderType.Finished:
                    return FilteredView.Finished;
                case WebAccessFolderType.Pending:
                    return FilteredView.Pending;
                case WebAccessFolderType.TypistSuspended:
                case WebAccessFolderType.AuthorSuspended:
                    return FilteredView.Suspended;
                case WebAccessFolderType.General:
                    return FilteredView.GenericVirtual;
                case WebAccessFolderType.Archive:
                    return FilteredView.Archived;
                case WebAccessFolderType.ArchiveSubfolder:
                    return FilteredView.ArchiveSubfolder;
                default:
                    throw new NotSupportedException("Not supported folder type for mapping");
            }
        }


        /// <summary>
        /// Produces one of three outcomes. A path marked unavailable in the session reports the
        /// stored availability error. A path that fails the live access check reports the checker's
        /// error. A reachable path is ReadyForDisplay or NotReadyForDisplay, depending on the cache
        /// state. An unknown folder ID throws.
        /// </summary>
        public CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo GetDetailedInfoForFolder(string folderID,
            Dictionary<string, UserFolderWithAdditionalInfo> userFolders, string languageCode)
        {
            Trace.LogEnter(nameof(FolderHelper), nameof(GetDetailedInfoForFolder));
            UserFolderWithAdditionalInfo folder = null;
            CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo detailedInfo = null;
            userFolders.TryGetValue(folderID, out folder);
            if (folder != null)
            {
                if (folder.FolderPathAvailable)
                {
                    // A new checker is made for each call with the given language, and its
                    // ErrorCode and ErrorText are read after the check.
                    var folderAccessChecker = new FolderAccessChecker(languageCode);
                    if (folderAccessChecker.IsFolderAvailable(folder.ResolvedPath).IsAvailable)
                    {
                        bool isFolderCacheAvailableOrBeingBuilt = IsFolderCacheAvailableOrBeingBuilt(folder.ResolvedPath);
                        detailedInfo = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(folderID,
                            isFolderCacheAvailableOrBeingBuilt ? FolderAccessibleState.ReadyForDisplay : FolderAccessibleState.NotReadyForDisplay,
                            "OK", "");
                    }
                    else
                    {
                        detailedInfo = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(folderID,
                            FolderAccessibleState.NotAvailable, folderAccessChecker.ErrorCode, folderAccessChecker.ErrorText);
                    }
                }
                else
                {
                    detailedInfo = new CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderDetailedInfo(folderID,
                        FolderAccessibleState.NotAvailable, folder.FolderAvailabilityResult.FolderErrorCode,
                        folder.FolderAvailabilityResult.FolderErrorText);
                }
                // The display name, configured path and resolved path are filled in for all three
                // outcomes.
                detailedInfo.FriendlyNameFromXML = folder.FolderItem.DisplayName;
                detailedInfo.PathSpecificationFromXML = folder.FolderItem.Path;
                detailedInfo.ResolvedFullPath = folder.ResolvedPath;
                return detailedInfo;
            }

            throw new Exception("Folder not found in Session!");
        }

        private bool IsFolderCacheAvailableOrBeingBuilt(string resolvedFolderPath)
        {
            Trace.LogEnter("FolderController", nameof(IsFolderCacheAvailableOrBeingBuilt), "resolvedFolderPath: {0}",
                resolvedFolderPath);
            // Any cache state other than NotAvailable counts as available or being built.
            return DictationCacheManager.I.GetFolderAccessibleState(resolvedFolderPath) != FolderAccessibleState.NotAvailable;
        }

        #endregion

        public FolderHelper()
        {
            // The parameterless constructor takes the provider from OF; the other overload accepts
            // it directly.
            _userInfoProv = OF.GetInstance<UserInformationProvider>();
        }

        public FolderHelper(UserInformationProvider userInfoProv)
        {
            _userInfoProv = userInfoProv;
        }

        public string GetResolvedPathByDirectoryID(string DirectoryID)
        {
            UserFolderWithAdditionalInfo userFolder = null;
            // The second condition is evaluated only when the lookup succeeded, so userFolder is
            // never read as null. A missing ID and an unavailable path both raise the same
            // exception.
            if (!_userInfoProv.UserFolders.TryGetValue(DirectoryID, out userFolder) || userFolder.FolderPathAvailable == false)
            {
                throw new Exception("Folder not found or not available in Session!");
            }

            return userFolder.ResolvedPath;
        }

        #region Public Static Functions

        public static string GetArchiveSubfolderName(int daysOffset)
        {
            // Uses server local time, so daysOffset 0 gives today's ARCH_ name and 2 gives the
            // name for two days before today.
            DateTime dateToUse = DateTime.Now;
            dateToUse = dateToUse.Subtract(TimeSpan.FromDays(daysOffset));
            return ArchiveSubfolderNamePrefix + dateToUse.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Entry i is the name for i days ago. Each entry reads DateTime.Now separately, so a call
        /// spanning midnight can mix two base dates.
        /// </summary>
        public static string[] GetAll7ArchiveSubfolderNames()
        {
            List<string> ret = new List<string>();
            for (int i = 0; i < 7; i++)
            {
                ret.Add(GetArchiveSubfolderName(i));
            }

            return ret.ToArray();
        }

        #endregion
    }
}
