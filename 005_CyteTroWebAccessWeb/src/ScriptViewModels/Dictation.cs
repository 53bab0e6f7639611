/*
 * Builds the row model for one dictation sent to the client, either from a cached dictation entry
 * or from a dictation property object. Both constructors copy the metadata and assign a new GUID
 * as ID when none is given. They derive flags such as deletable, playable or changeable from the
 * state and user role through DictationHelper and DictationStateHelper. Only the cache-based
 * constructor computes HierarchyColumn and keeps the cache item, which GetSearchDictation reads
 * for its dates, so GetSearchDictation needs an instance built that way.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Web.Common.Helpers;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.CacheManagement;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.InfoProvider;
using FolderGroup = CyteTro.WebAccess.Web.ScriptViewModels.Folders.FolderGroup;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class Dictation
    {
        public string ID;
        public string Name;
        public string Hash;
        public int State;
        public int Priority;
        public string Worktype;
        public bool IsTSAllowed;
        public bool HasAttachment;
        public string SoundLength;
        public int SoundLengthInMsec;
        public string UploadDate;
        public bool IsDeletable;
        public bool IsPlayable;
        public bool IsPrioritizable;
        public bool HasHighPriority;
        public bool HasBeenQueuedForSpeechService;
        public string Author;
        public bool CanBeOpenedInPlayer;
        public bool CanChangeState;
        public bool CanSendToArchive;
        public bool LastEditedInPlayerByOther;
        public bool LastSuspendedInPlayerByOther;
        public string LastUserFriendlyName;
        public int TSLastDictationErrorCode;
        public string TSLastDictationErrorText;
        public string TSLastDictationErrorCodeTextLocalized;
        public bool IsSRAllowed;
        public string CreateDate;
        public string Title;
        public string Category;
        public string Comment;
        public string Department;
        public string Keyword;
        public string DPMBarcode;
        public string Custom1;
        public string Custom2;
        public string Custom3;
        public string Custom4;
        public string Custom5;
        public Folders.Folder Folder;
        public bool IsContiuneAllowed;
        public string DirectoryID;
        public string Hierarchy;
        public string HierarchyColumn;
        public bool IsEncrypted;
        /// <summary>
        /// This stays null unless the cache-based constructor ran. GetSearchDictation dereferences
        /// it for the creation, upload and last-change times.
        /// </summary>
        private readonly DictationCacheItem _cacheItem;

        /// <summary>
        /// The parameterless constructor leaves every field at its default, including a null cache
        /// item.
        /// </summary>
        public Dictation()
        {
        }

        public Dictation(string folderPath, DictationCacheItem dict, UserRole role, DictationHelper dictHelper, DictationStateHelper dictStateHelper, string id = null)
        {
            _cacheItem = dict;
            var state = dict.State;
            // A caller-supplied ID is kept. Otherwise each instance gets a fresh GUID, so two
            // objects built for the same dictation without an ID get different IDs.
            ID = id ?? System.Guid.NewGuid().ToString();
            Name = dict.Name;
            Hierarchy = dict.Hierarchy;
            // This runs before most fields are set. It needs only its arguments and the folder
            // currently selected on FolderHelper.
            this.SetHierarchyColumnValue(folderPath, dict.Hierarchy);
            Author = dict.Author;
            State = (int)state;
            Priority = dict.Priority;
            Worktype = dict.Worktype;
            HasAttachment = dict.HasAttachment;
            SoundLengthInMsec = dict.SoundLengthInMsec;
            SoundLength = dictHelper.GetSoundLength(dict.SoundLengthInMsec);
            IsTSAllowed = dictStateHelper.IsTSEligibleState(state);
            IsDeletable = dictStateHelper.IsDeletableState(state);
            IsPlayable = dictHelper.IsPlayable(dict.AudioHeaderData);
            IsPrioritizable = dictStateHelper.IsPrioritizableState(state);
            HasHighPriority = dictHelper.IsHighPriority(dict.Priority);
            HasBeenQueuedForSpeechService = dictStateHelper.IsQueuedForSpeechServiceState(state);
            CanBeOpenedInPlayer = dictStateHelper.IsSupportedToOpenInPlayer(dict.State, role);
            // True when the role can move the dictation to at least one other state.
            CanChangeState = dictHelper.getAvailableStateToChange(dict.State, role).Count > 0;
            CanSendToArchive = dictHelper.CanBeSentToArchive(state);
            // IsSRAllowed uses the same eligibility check as IsTSAllowed, so in both constructors
            // the two flags match.
            IsSRAllowed = dictStateHelper.IsTSEligibleState(state);
            CreateDate = dictHelper.FormatDate(dict.CreatedDateTime);
            UploadDate = dictHelper.FormatDate(dict.UploadDateTime);
            Title = dict.Title;
            Category = dict.Category;
            Comment = dict.Comment;
            Department = dict.Department;
            
            DPMBarcode =dict.DPMBarcode;
            Keyword =dict.Keyword;
            Custom1 =dict.Custom1;
            Custom2 =dict.Custom2;
            Custom3 =dict.Custom3;
            Custom4 =dict.Custom4;
            Custom5 = dict.Custom5;
            IsEncrypted = dict.IsEncrypted;

        }

        /// <summary>
        /// This property-based constructor leaves DirectoryID, Hierarchy, HierarchyColumn and the
        /// cache item null. It is the only constructor that computes IsContiuneAllowed.
        /// </summary>
        public Dictation(IDictationProperty dict, UserInformationProvider userInfoProvider, DictationHelper dictHelper, DictationStateHelper dictStateHelper, string id = null)
        {
            var role = userInfoProvider.Role;
            var state = dict.State;
            ID = id ?? Guid.NewGuid().ToString();
            // Only the file name is kept; for example, C:\Data\report.wav becomes report.wav.
            Name = Path.GetFileName(dict.DictationFileName);
            DirectoryID = null;
            Hierarchy = null;
            HierarchyColumn = null;

            Author = dict.Author;
            State = (int)state;
            Priority = dict.Priority;
            Worktype = dict.Worktype;
            // AttachedDocuments must not be null, and an empty array means there is no attachment.
            HasAttachment = dict.AttachedDocuments.Length > 0;
            SoundLengthInMsec = dict.DictationLength;
            SoundLength = dictHelper.GetSoundLength(dict.DictationLength);
            IsTSAllowed = dictStateHelper.IsTSEligibleState(state);
            IsDeletable = dictStateHelper.IsDeletableState(dict.State);
            IsPlayable = dictHelper.IsPlayable(dict as IGetDictAudioProperties);
            IsPrioritizable = dictStateHelper.IsPrioritizableState(dict.State);
            HasHighPriority = dictHelper.IsHighPriority(dict.Priority);
            HasBeenQueuedForSpeechService = dictStateHelper.IsQueuedForSpeechServiceState(dict.State);
            CanBeOpenedInPlayer = dictStateHelper.IsSupportedToOpenInPlayer(dict.State, role);
            CanChangeState = dictHelper.getAvailableStateToChange(dict.State, role).Count > 0;
            CanSendToArchive = dictHelper.CanBeSentToArchive(state);
            IsSRAllowed = dictStateHelper.IsTSEligibleState(state);
            CreateDate = dictHelper.FormatDate(dict.CreationDateTime);
            UploadDate = dictHelper.FormatDate(dict.DownloadDate);
            Title = dict.Title;
            Category = dict.Category;
            Comment = dict.Comment;
            Department = dict.Department;
            DPMBarcode = dict.Barcode;
            Keyword = dict.Keyword;
            Custom1 = dict.Custom1;
            Custom2 = dict.Custom2;
            Custom3 = dict.Custom3;
            Custom4 = dict.Custom4;
            Custom5 = dict.Custom5;
            IsEncrypted = dict.Encrypted;
            // Continuing needs the helper's audio-and-role check to pass and the state to be a
            // suspended recording.
            IsContiuneAllowed = dictHelper.IsContiuneAllowed(dict as IGetDictAudioProperties, role) && dictStateHelper.IsRecordingSuspendedState(state);
        }

        public void SetHierarchyColumnValue(string folderPath, string hierarchy)
        {
            HierarchyColumn = this.DetermineRealHierarchy(folderPath, hierarchy);
        }

        /// <summary>
        /// Outside the two archive folders, the hierarchy is returned unchanged. Inside them, the
        /// root folder name is prefixed: D:\Root\Sub with hierarchy Sub becomes D:\Root\ after
        /// Replace and D:\Root after TrimEnd, so the result is Root\Sub. With an empty hierarchy,
        /// D:\Root\ gives Root. Replace removes every occurrence of the hierarchy text, not only
        /// the trailing one.
        /// </summary>
        private string DetermineRealHierarchy(string folderPath, string hierarchy)
        {
            // This yields null when no FolderHelper instance is returned, and null matches neither
            // archive folder.
            var selectedFolderID = OF.GetInstance<FolderHelper>()?.SelectedFolderID;
            var isArchiveSelfTypistFolder = new[] { FolderHelper.ArchiveFolderLast2Days, FolderHelper.ArchiveFolderLastWeek }
                .Any(f => f == selectedFolderID);
            if (isArchiveSelfTypistFolder)
            {
                var path = string.IsNullOrEmpty(hierarchy) ? folderPath : folderPath.Replace(hierarchy, "");
                path = path.TrimEnd('\\');
                var rootFolderName = path.Substring(path.LastIndexOf('\\') + 1);
                return Path.Combine(rootFolderName, hierarchy ?? "");
            }
            return hierarchy;
        }

        /// <summary>
        /// Hierarchy receives HierarchyColumn, not the raw hierarchy. FolderID takes DirectoryID,
        /// which only a caller sets on cache-based rows. The last-change time prefers the XML
        /// file's UTC time and falls back to the audio file's time when that is null.
        /// </summary>
        public ISearchDictation GetSearchDictation()
        {
            return new SearchDictation(this)
            {
                Author = Author,
                Category = Category,
                Department = Department,
                Comment = Comment,
                DPMBarcode = DPMBarcode,
                FolderID = DirectoryID,
                Custom1 = Custom1,
                Custom2 = Custom2,
                Custom3 = Custom3,
                Custom4 = Custom4,
                Custom5 =Custom5,
                Keyword =Keyword,
                Name =Name,
                Priority =Priority,
                State =State,
                SoundLengthInMsec =SoundLengthInMsec,
                Title =Title,
                TSLastDictationErrorCode =TSLastDictationErrorCode,
                Worktype =Worktype,
                Hierarchy =HierarchyColumn,
                ID =ID,
                CreateDateTime = _cacheItem.CreatedDateTime,
                LastChangeDateTimeUtc = _cacheItem.XmlFileLastChangedDateTimeUtc ?? _cacheItem.AudioFileLastChangedDateTimeUtc,
                UploadDateTime = _cacheItem.UploadDateTime
            };
        }
    }
}
