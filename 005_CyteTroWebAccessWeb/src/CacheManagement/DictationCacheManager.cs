/*
 * Keeps an in-memory cache of dictation metadata per folder so listings can be served without
 * rereading the disk each time. Folders are keyed by their cleaned path, and each folder holds a
 * state plus a dictionary of cached dictations keyed by lowercased full file path. A refresh runs
 * on a background task: it scans the folder and reuses cached entries whose file timestamps still
 * match. It then adds or replaces changed entries, drops entries no longer on disk, and finally
 * marks the folder ReadyForDisplay, or NotAvailable on failure. Only one refresh per folder is
 * started at a time, because the state check and the switch to BeingRefreshed are done together
 * under a lock.
 */
using Zentevik.GALNENIA.SpeechExec.Core.Extensions;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Core.Web;
using CyteTro.Service.Web.Common.Helpers;
using CyteTro.Service.Web.Common.Types;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.ScriptViewModels;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Trace = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.CacheManagement
{
    public class DictationCacheManager
    {
        #region ---------------------- Properties -------------------------

        /// <summary>
        /// Created once by the static constructor and exposed through I, so callers share one
        /// cache.
        /// </summary>
        private static DictationCacheManager _Instance;
        public static DictationCacheManager I => _Instance;

        /// <summary>
        /// Keys are folder paths after CleanFolderPath, so "C:\Dict\" and "c:\dict" reach the same
        /// entry.
        /// </summary>
        private ConcurrentDictionary<string, FolderCacheItem> _cache;

        #endregion

        #region ---------------------- Constructor ------------------------

        public DictationCacheManager()
        {
            Trace.LogEnter("DictationCacheManager", "DictationCacheManager");

            // cache initialization
            _cache = new ConcurrentDictionary<string, FolderCacheItem>();
        }

        static DictationCacheManager()
        {
            if (_Instance == null)
            {
                _Instance = new DictationCacheManager();
            }
        }
        #endregion

        #region ---------------------- Public methods ---------------------
        /// <summary>
        /// Returns NotAvailable for a folder that has never been added, as well as for one whose
        /// last refresh failed.
        /// </summary>
        public FolderAccessibleState GetFolderAccessibleState(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "GetFolderAccessibleState", "folderPath: {0}", folderPath);

            folderPath = CleanFolderPath(folderPath);

            FolderCacheItem folder = null;
            if (!_cache.TryGetValue(folderPath, out folder))
            {
                return FolderAccessibleState.NotAvailable;
            }

            return folder.FolderAccessibleState;
        }

        /// <summary>
        /// The entry is keyed by the lowercased full dictation file name. A folder first created
        /// here starts as NotAvailable; for an existing folder only the dictation is added or
        /// replaced, and the folder state is left as it is.
        /// </summary>
        public void AddOrUpdateDictationCacheItem(string folderPath, IDictationProperty dictProp)
        {
            Trace.LogEnter("DictationCacheManager", "AddOrUpdateDictationCacheItem", "folderPath: {0}, filePath: {1}",
                folderPath, dictProp.DictationFileName);

            folderPath = CleanFolderPath(folderPath);

            var newCacheItem = CreateDictationCacheItem(folderPath, dictProp);

            // On update the existing entry is discarded and the freshly built item is stored in
            // its place.
            Func<string, DictationCacheItem, DictationCacheItem> updateFunc = (id, existingCacheItem) =>
            {
                existingCacheItem = newCacheItem;
                return existingCacheItem;
            };

            _cache.AddOrUpdate(folderPath,

                fp =>
                {
                    var result = new FolderCacheItem
                    {
                        FolderAccessibleState = FolderAccessibleState.NotAvailable
                    };
                    result.DictationCacheItems.TryAdd(dictProp.DictationFileName.ToLower(), newCacheItem);
                    return result;
                },

                (fp, currentFolder) =>
                {
                    currentFolder.DictationCacheItems.AddOrUpdate(dictProp.DictationFileName.ToLower(), newCacheItem, updateFunc);
                    return currentFolder;
                }
                );
        }

        /// <summary>
        /// Expects the full dictation path; it is lowercased here to match the keys written by
        /// AddOrUpdateDictationCacheItem. An unknown folder or file is ignored.
        /// </summary>
        public void RemoveDictationCacheItem(string folderPath, string dictationFilePath)
        {
            Trace.LogEnter("DictationCacheManager", "RemoveDictationCacheItem", "folderPath: {0}, dictationFilePath: {1}", folderPath, dictationFilePath);

            folderPath = CleanFolderPath(folderPath);

            FolderCacheItem folder = null;
            if (_cache.TryGetValue(folderPath, out folder))
            {
                DictationCacheItem cacheItem = null;

                folder.DictationCacheItems.TryRemove(dictationFilePath.ToLower(), out cacheItem);
            }
        }

        public Task StartAddDictationsToCache(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "StartAddDictationsToCache", "folderPath: {0}", folderPath);

            // The task is created unstarted and is only started below if no refresh is already
            // running.
            var refreshCacheTask = new Task(() =>
            {
                AddDictationsToCacheForFolder(folderPath);

            }, TaskCreationOptions.LongRunning);
            // Faults from the scan, including the rethrow in AddDictationsToCacheForFolder, end up
            // here and are logged, so they are not left as unobserved task exceptions.
            refreshCacheTask.ContinueWith(t =>
            {
                t.Exception.Handle(ex =>
                {
                    Trace.LogError(ex);
                    return true;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);


            FolderCacheItem folderCacheItem = null;
            // Check and set are done under one lock, so of two callers arriving together only one
            // starts a refresh.
            lock (_cache)
            {
                // A refresh is started when the folder is unknown or in any state other than
                // BeingRefreshed, so a folder that is ready or failed is scanned again. The lock
                // only serializes callers of this method; other writers to _cache do not take it.
                if (!_cache.TryGetValue(CleanFolderPath(folderPath), out folderCacheItem) || folderCacheItem.FolderAccessibleState != FolderAccessibleState.BeingRefreshed)
                {
                    AddOrUpdateFolderCacheItem(folderPath, FolderAccessibleState.BeingRefreshed);

                    refreshCacheTask.Start();
                }
            }

            // If a refresh was already running, this task was never started; a completed task is
            // returned instead, so nobody waits on it.
            return refreshCacheTask.Status == TaskStatus.Created ? Task.CompletedTask : refreshCacheTask;
        }

        /// <summary>
        /// Waits at most one second, so a small folder may already be ready when this returns,
        /// while a longer scan keeps running in the background.
        /// </summary>
        public void StartRefresh(string folderPath)
        {
            Task t = StartAddDictationsToCache(folderPath);
            int NOF_MILLISECOND_TO_WAIT = 1000;
            t.Wait(NOF_MILLISECOND_TO_WAIT);
        }

        /// <summary>
        /// Builds the result from a snapshot of the folder's entries; an unknown folder gives an
        /// empty array. It does not start a refresh itself.
        /// </summary>
        public Dictation[] GetDictationsFromCache(string folderPath, UserRole userRole)
        {
            Trace.LogEnter("DictationController", "GetDictationsFromCache", "folderPath: {0}", folderPath);
            var dictHelper = new DictationHelper();
            var dictStateHelper = new DictationStateHelper();
            var result = new List<Dictation>();

            GetDictationCacheItemsArrayForFolder(folderPath).ForEach(dci =>
            {
                result.Add(new Dictation(folderPath, dci, userRole, dictHelper, dictStateHelper, id: null));
            });

            return result.ToArray();
        }
        #endregion

        #region ---------------------- Private methods --------------------
        /// <summary>
        /// Runs on the task started by StartAddDictationsToCache and is the only place that sets a
        /// folder to ReadyForDisplay.
        /// </summary>
        private void AddDictationsToCacheForFolder(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "AddDictationsToCacheForFolder");

            try
            {
                var dictationsFoundOnDisk = new List<string>();

                // Each audio file the scan reports is recorded, lowercased, before the cache
                // check, so files whose cached entry is reused still count as found on disk for
                // the removal pass below.
                Func<SimpleFileInfo, FileInfoHashtable, bool> tryToReadDictationFromXMLCallBack =
                    (audioFileInfo, allFileInfos) =>
                    {
                        dictationsFoundOnDisk.Add(audioFileInfo.FullFileName.ToLower());
                        return TryToGetDictationFromCache(folderPath, audioFileInfo, allFileInfos);
                    };

                Trace.Log("BEFORE DictationPropertyControl.GetDictationPropertiesOfAllFiles starting: " + folderPath);

                var dictProps = OF.GetInstance<DictationPropertyControl>().GetDictationPropertiesOfAllFilesFast(folderPath, true, tryToReadDictationFromXMLCallBack);

                foreach (var dictProp in dictProps)
                {
                    // A failure on one dictation is logged and skipped, so the rest of the folder
                    // is still cached.
                    try
                    {
                        AddOrUpdateDictationCacheItem(folderPath, dictProp);
                    }
                    catch (Exception e)
                    {
                        Trace.LogError(e);
                    }
                }

                //Remove deleted dictations from cache
                //note: the foreach also clears the cache from any deleted/moved folder - they obviously won't be found on disk either
                foreach (var dci in GetDictationCacheItemsArrayForFolder(folderPath))
                {
                    // The path is rebuilt from the folder as passed in, plus the item's Hierarchy
                    // and Name. For example "C:\Dict", "Sub" and "a.dss" give "c:\dict\sub\a.dss",
                    // which is compared with the lowercased names gathered by the callback.
                    var fileName = Path.Combine(folderPath, dci.Hierarchy, dci.Name).ToLower();
                    if (!dictationsFoundOnDisk.Contains(fileName))
                    {
                        RemoveDictationCacheItem(folderPath, fileName);
                    }
                }
                Trace.Log("AFTER DictationPropertyControl.GetDictationPropertiesOfAllFiles + foreach: " + folderPath);

                Trace.LogDebug($"***** Dictation cache refresh: found {dictProps.Count()} dictations in folder {folderPath}");

                AddOrUpdateFolderCacheItem(folderPath, FolderAccessibleState.ReadyForDisplay);
            }
            catch
            {
                AddOrUpdateFolderCacheItem(folderPath, FolderAccessibleState.NotAvailable);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when a cached entry exists and its audio timestamp matches the file on
        /// disk. In addition, either no XML file exists and none was cached, or both exist and
        /// their timestamps match. Any other case, or any exception, returns false.
        /// </summary>
        private bool TryToGetDictationFromCache(string folderPath, SimpleFileInfo audioFileInfo, FileInfoHashtable allFileInfos)
        {
            Trace.LogEnter("DictationCacheManager", "TryToGetDictationFromCache", "folderPath: {0}, audioFilePath: {1}",
                    folderPath, audioFileInfo.FullFileName);

            try
            {
                var cacheItems = GetDictationCacheItemsForFolder(folderPath);

                DictationCacheItem dictationCacheItem = null;
                if (cacheItems.TryGetValue(audioFileInfo.FullFileName.ToLower(), out dictationCacheItem))
                {
                    //Check if cached audio file has changed.
                    if (!DictationPropertyControl.compareCacheDateTimesForEquality(dictationCacheItem.AudioFileLastChangedDateTimeUtc, audioFileInfo.LastWriteTime.ToUniversalTime()))
                    {
                        return false;
                    }

                    //Check if cached dictation's xml file has changed.
                    var xmlFileName = audioFileInfo.FullFileName + ".xml";
                    var xmlExists = allFileInfos.ContainsKey(xmlFileName);

                    // A mismatch in whether an XML file exists, one present on disk but not in the
                    // cache or the reverse, counts as changed.
                    if ((xmlExists && !dictationCacheItem.XmlFileLastChangedDateTimeUtc.HasValue)
                        || (!xmlExists && dictationCacheItem.XmlFileLastChangedDateTimeUtc.HasValue))
                    {
                        return false;
                    }
                    else
                    {
                        if (!xmlExists)
                        {
                            if (!dictationCacheItem.XmlFileLastChangedDateTimeUtc.HasValue)
                            {
                                return true;
                            }
                        }
                    }

                    // Reached only when the XML file exists both on disk and in the cache, so the
                    // indexer and .Value have a value to read.
                    var xmlFileInfo = allFileInfos[xmlFileName];
                    return DictationPropertyControl.compareCacheDateTimesForEquality(dictationCacheItem.XmlFileLastChangedDateTimeUtc.Value, xmlFileInfo.LastWriteTime.ToUniversalTime());
                }

                return false;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                return false;
            }
        }

        private void AddOrUpdateFolderCacheItem(string folderPath, FolderAccessibleState newState)
        {
            Trace.LogEnter("DictationCacheManager", "AddOrUpdateFolderCacheItem", "folderPath: {0}, newState: {1}", folderPath, newState);

            // The scan reads the disk with the path as given (case matters on some file systems);
            // the cache is keyed by the cleaned path.
            folderPath = CleanFolderPath(folderPath);

            // An update builds a new FolderCacheItem that keeps the existing dictation dictionary,
            // so cached dictations survive a state change. LastChangedDateTimeUtc is set only on
            // update, not when the folder is first added.
            _cache.AddOrUpdate(folderPath,

                fp => new FolderCacheItem { FolderAccessibleState = newState },

                (fp, existingCacheItem) => new FolderCacheItem
                {
                    DictationCacheItems = existingCacheItem.DictationCacheItems,
                    FolderAccessibleState = newState,
                    LastChangedDateTimeUtc = DateTime.UtcNow
                }
                );
        }

        /// <summary>
        /// For an unknown folder this returns a new empty dictionary that is not stored, so writes
        /// to it are lost.
        /// </summary>
        private ConcurrentDictionary<string, DictationCacheItem> GetDictationCacheItemsForFolder(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "GetDictationCacheItemsForFolder", "folderPath: {0}", folderPath);

            folderPath = CleanFolderPath(folderPath);

            FolderCacheItem folder = null;
            if (!_cache.TryGetValue(folderPath, out folder))
            {
                return new ConcurrentDictionary<string, DictationCacheItem>();
            }

            return folder.DictationCacheItems;
        }

        private DictationCacheItem[] GetDictationCacheItemsArrayForFolder(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "GetDictationCacheItemsArrayForFolder", "folderPath: {0}", folderPath);

            folderPath = CleanFolderPath(folderPath);

            // Copying the dictionary to an array first takes a snapshot, so callers can remove
            // entries while iterating over the result.
            return GetDictationCacheItemsForFolder(folderPath).ToArray().Select(x => x.Value).ToArray();
        }

        /// <summary>
        /// Lowercases and strips all trailing backslashes, for example "C:\Dict\Inbox\\" becomes
        /// "c:\dict\inbox"; forward slashes are left in place.
        /// </summary>
        private string CleanFolderPath(string folderPath)
        {
            Trace.LogEnter("DictationCacheManager", "CleanFolderPath", "folderPath: {0}", folderPath);

            return folderPath.ToLower().TrimEnd('\\');
        }

        private DictationCacheItem CreateDictationCacheItem(string folderPath, IDictationProperty dictProp)
        {
            Trace.LogEnter("DictationCacheManager", "CreateDictationCacheItem", "folderPath: {0}, filePath: {1}", folderPath, dictProp.DictationFileName);

            var dictationCacheItem = new DictationCacheItem();

            dictationCacheItem.Name = Path.GetFileName(dictProp.DictationFileName);

            // Hierarchy is the subfolder path below the cached folder. With the cleaned folder
            // "c:\dict\inbox" (13 characters) and the dictation directory "C:\Dict\Inbox\Sub\A",
            // the first 13 characters are removed and the slashes trimmed, giving "Sub\A".
            var dictFolderPath = Path.GetDirectoryName(dictProp.DictationFileName);
            var hierarchy = "";
            try
            {
                hierarchy = dictFolderPath.Remove(0, folderPath.Length).Trim('\\', '/');
            }
            catch
            {
            }
            dictationCacheItem.Hierarchy = hierarchy;

            dictationCacheItem.Author = dictProp.Author;
            dictationCacheItem.State = dictProp.State;
            dictationCacheItem.Priority = dictProp.Priority;
            dictationCacheItem.Worktype = dictProp.Worktype;
            dictationCacheItem.HasAttachment = string.IsNullOrEmpty(dictProp.MainDocumentFileName) ? false : true;
            dictationCacheItem.SoundLengthInMsec = dictProp.DictationLength;
            dictationCacheItem.CreatedDateTime = dictProp.CreationDateTime;
            dictationCacheItem.UploadDateTime = dictProp.DownloadDate;
            dictationCacheItem.Title = dictProp.Title;
            dictationCacheItem.Category = dictProp.Category;
            dictationCacheItem.Comment = dictProp.Comment;
            dictationCacheItem.Department = dictProp.Department;
            dictationCacheItem.DPMBarcode = dictProp.Barcode;
            dictationCacheItem.Keyword = dictProp.Keyword;
            dictationCacheItem.Custom1 = dictProp.Custom1;
            dictationCacheItem.Custom2 = dictProp.Custom2;
            dictationCacheItem.Custom3 = dictProp.Custom3;
            dictationCacheItem.Custom4 = dictProp.Custom4;
            dictationCacheItem.Custom5 = dictProp.Custom5;
            dictationCacheItem.IsEncrypted = dictProp.Encrypted;
            // These timestamps are what TryToGetDictationFromCache later compares against the disk
            // to decide whether this entry can be reused.
            dictationCacheItem.AudioFileLastChangedDateTimeUtc = File.GetLastWriteTimeUtc(dictProp.DictationFileName);
            if (!string.IsNullOrEmpty(dictProp.XMLFileName))
            {
                dictationCacheItem.XmlFileLastChangedDateTimeUtc = File.GetLastWriteTimeUtc(dictProp.XMLFileName);
            }
            dictationCacheItem.AudioHeaderData = new DictationHelper().GetAudioHeaderData(dictProp as IGetDictAudioProperties);

            return dictationCacheItem;
        }

        #endregion
    }

    /// <summary>
    /// Per-folder cache entry holding the folder's refresh state and its dictations keyed by
    /// lowercased full file path.
    /// </summary>
    public class FolderCacheItem
    {
        private DateTime _LastChangedDateTimeUtc;

        public FolderCacheItem()
        {
            FolderAccessibleState = FolderAccessibleState.NotAvailable;
            DictationCacheItems = new ConcurrentDictionary<string, DictationCacheItem>();
        }

        public FolderAccessibleState FolderAccessibleState { get; set; }
        public ConcurrentDictionary<string, DictationCacheItem> DictationCacheItems { get; set; }
        public DateTime LastChangedDateTimeUtc
        {
            get { return _LastChangedDateTimeUtc; }
            set { _LastChangedDateTimeUtc = value; }
        }
    }
}
