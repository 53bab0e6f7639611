/*
 * Serves the JSON actions behind the dictation list and its dialogs. GetDictationPage does the
 * most work: it narrows the folder tree to the folders a request concerns and refreshes their
 * details in parallel. It then merges their cached dictations into one dictionary keyed by
 * lowercased path, and has a repository page that list before adding reminders, the folder tree
 * and the record button state. Most other actions either hand their request to an operation object
 * and return what its Execute builds, or render a partial view into a dialog response with a title
 * and button texts. FinalizeUploadedDictation checks that the uploaded file's path stays inside
 * its folder before it updates the cache and the back end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Routing;
using System.Threading.Tasks;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.WebAccess.Web.Models;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.Resources;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.WebAccess.Web.DictationOperations;
using Web.Logging;
using CyteTro.WebAccess.Web.ScriptViewModels;
using CyteTro.WebAccess.Web.InfoProvider;
using Zentevik.GALNENIA.SpeechExec.Core.Extensions;
using System.Diagnostics;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.ScriptViewModels.Folders;
using CyteTro.WebAccess.Web.CacheManagement;
using CyteTro.Service.Logic.Model;
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec;
using System.Collections.Concurrent;
using CyteTro.Web.Common.Helpers;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using CyteTro.WebAccess.Web.Resources;
using CyteTro.Service.Web.Common.Helpers;
using CyteTro.Web.Common.ViewModels;
using CyteTro.Core.Web;
using Trace = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.Controllers
{
    [Filters.SessionBasedAuthorize]
    public partial class DictationController : Controller
    {
        public const string DictationsInArchiveVisibility = "DictationsInArchiveVisibility";


        // CAUTION: full path - use this for local tests only
        private const string DEBUG_TEST_DICT_FOLDER = @"\\testserver.example\Project\SpeechExec\_OLD_NoTapeBackup\SEE60I2";

        /// <summary>
        /// Lowercase extensions without a leading dot. In this controller the array is read in one
        /// place only: RequestFinishSuspendDictationForm returns it unchanged in its dialog
        /// response. Because it is a static array shared by all requests, changing an element
        /// changes it for every later response.
        /// </summary>
        private static string[] UnsupportedAttachmentExtensions = new string[]
        {
            "ds2", "dss", "wav", "sfd", "mp3", "wma", "dir", "dra", "m4a", "xml", "xsd", "xslt",
            "0xe", "73k", "89k", "a6p", "ac", "acc", "acr", "action", "actm", "ahk", "air", "apk", "app", "application",
            "arscript", "as", "asb", "awk", "azw2", "bat", "beam", "bin", "btm", "cel", "celx", "chm", "cof", "com", "crt",
            "cmd", "command", "cpl", "csh", "dek", "dld", "dll", "dmc", "docm", "dotm", "dxl", "ear", "ebm", "ebs", "ebs2",
            "ecf", "eham", "elf", "es", "ex4", "exe", "exopc", "ezs", "fas", "fky", "fpi", "frs", "fxp", "gadget", "gs",
            "ham", "hms", "hpf", "hta", "iim", "inf", "inf1", "ins", "inx", "ipa", "ipf", "isp", "isu", "jar", "job", "js",
            "jse", "jsx", "key", "kix", "ksh", "lnk", "lo", "ls", "mam", "mcr", "mel", "mpx", "mrc", "ms", "msc", "msh",
            "msh1", "msh2", "mshxml", "msh1xml", "msh2xml", "msi", "msp", "mst", "mxe", "nexe", "obs", "ore", "osx", "otm",
            "out", "paf", "pex", "pif", "plx", "potm", "ppam", "ppsm", "pptm", "prc", "prg", "ps1", "ps1xml", "ps2",
            "ps2xml", "psc1", "psc2", "pvd", "pwc", "pyc", "pyo", "qpx", "rbx", "reg", "rgs", "rox", "rpj", "run", "s2a",
            "sbs", "sca", "scar", "scb", "scf", "scr", "script", "sct", "shb", "shs", "sldm", "smm", "spr", "tcp", "thm",
            "tlb", "tms", "u3p", "udf", "upx", "url", "vb", "vbe", "vbs", "vbscript", "vlx", "vpm", "wcm", "widget", "wiz",
            "wpk", "wpm", "workflow", "ws", "wsc", "wsh", "wsf", "xap", "xbap", "xlam", "xlm", "xlsm", "xltm", "xqt",
            "xys", "zl9"
        };

        #region Get dictations to display
        /// <summary>
        /// Builds one page of the dictation list in three steps. It picks the real folders for the
        /// request, refreshes their details from disk in parallel, then gathers each eligible
        /// folder's cached dictations into a dictionary keyed by lowercased path. The combined list
        /// is put on the data context, paged by the dictation helper, and returned with reminders,
        /// the folder tree and the record button state. Any exception yields an error result
        /// carrying a log-off redirect, and the elapsed time is logged in both cases.
        /// </summary>
        [HttpPost]
        public virtual JsonResult GetDictationPage(GetDictationPageRequest request)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                // Started before the outer try, so the finally block can log the total time for
                // both the success return and the error return.
                Stopwatch stopWatch = Stopwatch.StartNew();
                try
                {
                    logger.Info("GetDictationPage starting");
                    try
                    {
                        var userInfo = OF.GetInstance<UserInformationProvider>();
                        var dataContext = OF.GetInstance<DataProvider>().GetContext();
                        var dictationHelper = OF.GetInstance<DictationHelper>();
                        var dictationStateHelper = OF.GetInstance<DictationStateHelper>();
                        var webAccessSettings = OF.GetInstance<WebAccessConfigurationSettings>();
                        var searchHelper = OF.GetInstance<SearchHelper>();
                        var folderHelper = OF.GetInstance<FolderHelper>();
                        // Both values are overwritten from server-side settings, so whatever the
                        // client sent for logging and page size is ignored by the paging call
                        // further down.
                        request.ServerSideLoggingEnabled = userInfo.ServerSideLogging;
                        request.RequestedPageSize = webAccessSettings.NumberOfDictationsPerPage;

                        logger.Info("collect folders starting");
                        userInfo.ReloadArchiveSubfolders();

                        // Keys come from createDictionaryKeyForCombinedDictationList, so two
                        // dictations that resolve to the same lowercased path collapse into one
                        // entry, and the one added last wins.
                        var dictationsInRelevantFolders = new Dictionary<string, ISearchDictation>(); //be sure always have non-null object here

                        //===== STEP 1 ==============
                        Folder[] allFolders = folderHelper.GetFolders(request.SelectedFolder);
                        logger.Info("  collect folders GetFolders finished");

                        //Get all folders to be collected
                        Folder[] folders = CollectRelevantSubfolders(request.FolderId, allFolders);
                        logger.Info($"  collect folders folders.Where finished (for folder {request.FolderId})");

                        //===== STEP 2 ==============
                        // get rootfolders/ one specific folder; collect the dictations for all of their subfolders
                        var userFolders = userInfo.UserFolders;

                        //remove archive folder from list of all folders - otherwise each time we open Archive Folder we also refresh other folders which have status != Available
                        var tempList = allFolders.ToList();
                        // This runs after CollectRelevantSubfolders has taken what it needs from
                        // the full tree, so archive views still find their folders. From here on
                        // allFolders is used only as the Folders returned to the client, and that
                        // tree therefore lacks the archive root node.
                        tempList.RemoveAll(f => f.id == FolderHelper.FolderIdArchive);
                        allFolders = tempList.ToArray();

                        // CollectRelevantSubfolders returns an array even when nothing matches;
                        // with no relevant folders both loops below do nothing and the page is
                        // built from an empty list.
                        if (folders != null)
                        {
                            var userRole = userInfo.Role;

                            // A collected folder id missing from UserFolders counts as
                            // unavailable, as in step 3 below.
                            var availabelFolders = folders.Where(it => { return userFolders.ContainsKey(it.data.DetailedInfo.FolderId) && userFolders[it.data.DetailedInfo.FolderId].FolderPathAvailable; }).ToArray();
                            logger.Info("  subfolders availableFolders Where finished");

                            // Read once here and shared by every parallel iteration below for the
                            // folder detail lookup.
                            string currentLanguage = LanguageHelper.GetAndMapCookieLang();

                            //Refresh details info of the folders: we must load from disk, because ArchivingWorker may have modified it
                            var loopResult = Parallel.ForEach(availabelFolders, (subfolder) =>
                            {
                                DictationCacheManager.I.StartRefresh(subfolder.data.DetailedInfo.ResolvedFullPath);   // non-blocking method
                                // The folder id comes from the old DetailedInfo before it is
                                // replaced. The new object supplies the ResolvedFullPath used for
                                // the cache lookup in step 3.
                                subfolder.data.DetailedInfo = folderHelper.GetDetailedInfoForFolder(subfolder.data.DetailedInfo.FolderId, userFolders, currentLanguage);
                            });

                            // IsCompleted is true when the loop ran to the end without being
                            // stopped early.
                            logger.Info($"loopResult: {loopResult.IsCompleted}");

                            logger.Info("BEFORE collect dictations");


                            //=====  STEP 3   ==============
                            // iterate through all (authorized) folders to create the final list
                            foreach (var subfolder in folders)
                            {
                                // For available folders this is the DetailedInfo refreshed in step
                                // 2; unavailable folders still carry the details they had before.
                                var folderInfo = subfolder.data.DetailedInfo;
                                // A folder unknown to UserFolders is treated as unavailable and
                                // shown disabled.
                                bool isSubfolderAvailable = userFolders.ContainsKey(folderInfo.FolderId) ? userFolders[folderInfo.FolderId].FolderPathAvailable : false;
                                // The Folder objects here are the nodes of the allFolders tree
                                // itself, so marking one disabled also shows up in the Folders
                                // array sent back to the client.
                                if (!isSubfolderAvailable)
                                    subfolder.state = new FolderState { disabled = true };

                                // we want to open a specific folder -> so we only show data for the selected folder
                                // we want changes in the folder list -> data is also taken from first level of the folder id check - document upload requires this to immediately add dictations to folder
                                //
                                // i.e., do not collect all dictations from all folders in the background on app first-time startup
                                if ((String.IsNullOrEmpty(request.FolderId) && subfolder.data.View != FilteredView.None) || // real folders is at front-end not possible to be opened at load time
                                    request.FolderId == FolderHelper.FolderIdMyDictations || // dictations from user-folders themselves (= root folders of a certain user)  
                                    searchHelper.IsFilter(request) || searchHelper.IsArchive(request) ||                    // search or archive - use a window with more than 10 dictations to show
                                    request.FolderId == folderInfo.FolderId)                          // any other case 
                                {
                                    // Both checks must pass. A disabled folder, or one that is not
                                    // ready, adds no dictations but still appears in the tree.
                                    if (isSubfolderAvailable && subfolder.data.IsReadyToCollectDictations())  // If folder path is available ahead of time we collect the dictations
                                    {
                                        // Collect the dictations from ONLY this subfolder (not the subfolder's descendants)
                                        DictationCacheManager.I.GetDictationsFromCache(folderInfo.ResolvedFullPath, userRole).ForEach(d => d.DirectoryID = folderInfo.FolderId)
                                                                                                  .ForEach(dictInFolder => addNewDictationToCombinedDictationList(dictationsInRelevantFolders, folderInfo, dictInFolder));
                                    }
                                }


                            } // end foreach

                        } //endif (folders != null)

                        // add new array from combined dictation list
                        dataContext.Dictations = dictationsInRelevantFolders != null && dictationsInRelevantFolders.Values != null ? dictationsInRelevantFolders.Values.ToList() : new List<ISearchDictation>();
                        logger.Info("BEFORE paging");
                        User user = new User
                        {
                            FriendlyName = userInfo.UserFriendlyName,
                            Role = userInfo.Role
                        };
                        // Created over the data context filled just above, so paging works only on
                        // the dictations gathered in step 3.
                        var dictationRepository = OF.GetInstance<IDictationRepository, DictationRepository>(dataContext);

                        // Returns the page's dictations together with the new page number, the
                        // total pages and the log lines. It uses the page size and logging flag
                        // that were set on the request at the start.
                        var requestResult = dictationHelper.GetDictationPageDataWithLog(user, dictationRepository, request);
                        // The cast throws if an item's Dictation is not a Dictation. That
                        // exception reaches the catch below and turns the whole call into an error
                        // result.
                        Dictation[] dictations = requestResult.Dictations.Select((ISearchDictation sd) => (Dictation)sd.Dictation).ToArray();
                        logger.Info("after mapping DictationCacheItem[] => Dictation[]");

                        // Reminders are read through the same repository, and their count is
                        // returned as IsUnreadCount.
                        var reminders = dictationHelper.GetReminders(user, dictationRepository, userInfo);
                        bool isRecoverySupported = DictationFileRepositoryFactory.I.IsRecoveryAvailableForUser();
                        // Record button: any role other than Author gets
                        // BelongsToTranscriptionist. An author gets Record when recovery is
                        // available and NoRecordingDeviceConfigured otherwise. LogLines are sent
                        // only when server-side logging is on, and CallID is copied from the
                        // request.
                        var result = new GetDictationPageResult
                        {
                            IsOperationSuccessful = true,
                            Dictations = dictations,
                            NewPageNumber = requestResult.NewCurrentPage,
                            NewTotalPages = requestResult.NewTotalPages,
                            LogLines = userInfo.ServerSideLogging ? requestResult.LogLines.ToArray() : null,
                            CallID = request.CallID,
                            IsUnreadCount = reminders.Length,
                            Reminders = reminders,
                            Folders = allFolders,
                            RecordButtonState = userInfo.Role != UserRole.Author
                            ? ScriptViewModels.RecordButtonState.BelongsToTranscriptionist
                            : isRecoverySupported ? ScriptViewModels.RecordButtonState.Record
                            : ScriptViewModels.RecordButtonState.NoRecordingDeviceConfigured,
                        };
                        logger.Info("after creating result ");
                        // Set only on the success path, after the result has been built.
                        userInfo.LastPageDataLoadTimeUtc = DateTime.UtcNow;
                        return new JsonResult { Data = result };


                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                        // The error result is given a redirect to the log-off action, so a failed
                        // list load sends the client to log off.
                        var dictErr = OF.GetInstance<ErrorHelper>().ConstructDictationErrorResult(ex, "FailedToLoadDictationList");
                        (dictErr.Data as DictationOperationResultBase).RedirectTo = Url.Action(MVC.Account.Actions.LogOff());
                        return dictErr;
                    }
                }
                finally
                {
                    stopWatch.Stop();
                    logger.Info($"{nameof(GetDictationPage)} took: {stopWatch.ElapsedMilliseconds} msec");
                }
            }
        }


        /// <summary>
        /// The real folders of the tree (those in the user's folders) at any depth: only the one
        /// asked for when folderId names a real folder, otherwise all of them (for an archive view,
        /// all archive folders; for My Dictations or no folder, those under My Dictations). Virtual
        /// nodes (My Dictations, filters, archive views) are never returned.
        /// </summary>
        private Folder[] CollectRelevantSubfolders(string folderId, Folder[] allFolders)
        {
            var userFolders = OF.GetInstance<UserInformationProvider>().UserFolders;
            // Decides whether folderId narrows the walk to a single node. Any id that is not a key
            // of UserFolders leaves this false, and then every real folder in the searched tree is
            // returned.
            bool isRealFolder = folderId != null && userFolders.ContainsKey(folderId);
            // Archive views search only the archive root's subtree, an empty id or My Dictations
            // searches only the My Dictations subtree, and any other id keeps the whole tree.
            // Example: folderId null gives isRealFolder false, so every folder under My Dictations
            // that is found in UserFolders is returned.
            if (new[] { FolderHelper.ArchiveFolderLast2Days, FolderHelper.ArchiveFolderLastWeek, FolderHelper.ArchiveFolderAll }.Contains(folderId))
                allFolders = allFolders.Where(f => f.id == FolderHelper.FolderIdArchive).ToArray();
            else if (string.IsNullOrEmpty(folderId) || folderId == FolderHelper.FolderIdMyDictations)
                allFolders = allFolders.Where(f => f.id == FolderHelper.FolderIdMyDictations).ToArray();
            var result = new List<Folder>();
            // A local recursive walk that appends to result depth-first, placing each parent
            // before its children.
            void collect(Folder[] folders)
            {
                foreach (var folder in folders)
                {
                    // A node that is not in UserFolders is skipped, but its children are still
                    // walked, so real folders below virtual nodes are found.
                    if (userFolders.ContainsKey(folder.id) && (!isRealFolder || folder.id == folderId))
                        result.Add(folder);
                    if (folder.children != null)
                        collect(folder.children);
                }
            }
            collect(allFolders);
            return result.ToArray();
        }

        /// <summary>
        /// Adds one dictation under its combined key. The indexer overwrites on a duplicate key
        /// instead of throwing, so a dictation met twice keeps the later entry. Any exception, for
        /// instance from a null Hierarchy or Name in the key builder, is logged and swallowed, so
        /// the rest of the folder's dictations are still added.
        /// </summary>
        private void addNewDictationToCombinedDictationList(Dictionary<string, ISearchDictation> dictationsWithIDFromCache, FolderDetailedInfo folderInfo, Dictation dictInFolder)
        {
            Trace.LogEnter(nameof(DictationController), nameof(addNewDictationToCombinedDictationList));
            try
            {
                string value = createDictionaryKeyForCombinedDictationList(folderInfo, dictInFolder);
                dictationsWithIDFromCache[value] = dictInFolder.GetSearchDictation();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }


        }

        /// <summary>
        /// create a key of concatenated Path of folder (like root of the import folder) and full name of the  dictation like path + Dictationical + "\" + Dictation Name, 
        /// which should be similar to Key generated for Dictation during loading dictations from the folders , as in method "LoadDictationToCache_Core" in DictationFileRepository
        /// </summary>
        private string createDictionaryKeyForCombinedDictationList(FolderDetailedInfo folderInfo, Dictation dictInFolder)
        {
            var _logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod());
            void _l(string _s) { _logger.Info(_s); }

            try
            {
                _l("createDictionaryKeyForCombinedDictationList input : " +
                     "ResolvedFullPath : " + folderInfo.ResolvedFullPath + " - Hierarchy : " + dictInFolder.Hierarchy + " - Name : " + dictInFolder.Name);

                // All three parts are trimmed so stray spaces do not produce distinct keys; a null
                // part throws here.
                string folderPath = folderInfo.ResolvedFullPath.Trim();
                string dictHierarchy = dictInFolder.Hierarchy.Trim();
                string dictName = dictInFolder.Name.Trim();

                // Lowercasing makes the keys case-insensitive. Example: folder "D:\Dict ",
                // hierarchy "Sub" and name "A.ds2" give "d:\dict\sub\a.ds2". With an empty
                // hierarchy, Path.Combine skips that part and yields "d:\dict\a.ds2".
                string combinedDictKey = System.IO.Path.Combine(folderPath, dictHierarchy, dictName).ToLowerInvariant();

                _l("createDictionaryKeyForCombinedDictationList output : " + combinedDictKey + " ");

                return combinedDictKey;


            }
            finally { _logger?.Dispose(); }

        }


        #endregion


        #region Send dictation

        [HttpPost]
        public virtual JsonResult EditDictation(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(EditDictation));
            // Like the other actions in this region, it logs entry and passes the request to an
            // operation object whose Execute produces the JsonResult; the controller adds no
            // checks of its own.
            return new EditDictation(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult SendDictationForTS(SendForTSRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(SendDictationForTS));
            return new SendDictationForTS(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult GetTSAccountInformation()
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetTSAccountInformation));
            // Any exception becomes a failure result carrying the exception message, instead of an
            // HTTP error.
            try
            {
                return new JsonResult
                {
                    Data = new TSAccountInformationResult()
                    {
                        IsOperationSuccessful = true,
                        TSAllowMultiSpeakerTranscriptions = OF.GetInstance<UserInformationProvider>().TSIsMultiSpeakerEnabled
                    }
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return new JsonResult { Data = new TSAccountInformationResult() { IsOperationSuccessful = false, ErrorDescription = ex.Message } };
            }
        }

        [HttpPost]
        public virtual JsonResult RecallDictationFromMivoRioService(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(RecallDictationFromMivoRioService));
            // Takes the same request type as EditDictation and delegates to its own operation
            // class.
            return new RecallDictationFromMivoRioService(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult SendDictationForSR(SendForSRRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(SendDictationForSR));
            return new SendDictationForSR(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult GetSRAccountInformation()
        {
            Trace.LogEnter(nameof(DictationController), nameof(GetSRAccountInformation));
            // Same pattern as GetTSAccountInformation: the user's SR flag on success, the
            // exception message on failure.
            try
            {
                return new JsonResult
                {
                    Data = new SRAccountInformationResult()
                    {
                        IsOperationSuccessful = true,
                        IsSRAllowed = OF.GetInstance<UserInformationProvider>().SRIsEnabled,
                    }
                };
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return new JsonResult { Data = new SRAccountInformationResult() { IsOperationSuccessful = false, ErrorDescription = ex.Message } };
            }
        }

        [HttpPost]
        public virtual JsonResult FinishOrSuspendDictation(FinishOrSuspendDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(FinishOrSuspendDictation));
            return new FinishOrSuspendDictation(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult CancelDictation(CancelDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(CancelDictation));
            return new CancelDictation(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult AssignPriorityToDictation(AssignPriorityToDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(AssignPriorityToDictation));
            // The action and operation names differ: the priority change is carried out by
            // ChangeDictationPriority.
            return new ChangeDictationPriority(request).Execute();
        }

        #endregion



        #region Upload
        /// <summary>
        /// Builds the upload dialog, whose model is a tuple of whether the user is an author and
        /// the folders that may receive an upload. Only folders whose path is available and whose
        /// FolderItem type is Archive, ArchiveSubfolder or General are kept. A null FolderItem
        /// gives a null type, so that folder is removed. Example: an available General folder
        /// stays, while an unavailable one of the same type is dropped.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RequestUploadDictationForm()
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                bool author = userInfo.Role == UserRole.Author;

                // Filter available folders based on folder types
               var folders = userInfo.UserFolders.ToList();
                // ToList copies the key/value pairs into a new list, so RemoveAll leaves
                // UserFolders itself unchanged.
                folders.RemoveAll(f =>
                    { 
               if (f.Value.FolderPathAvailable)
                        {
                            if (f.Value.FolderItem?.Type == Models.WebAccessFolderType.Archive
                            || f.Value.FolderItem?.Type == Models.WebAccessFolderType.ArchiveSubfolder
                            || f.Value.FolderItem?.Type == Models.WebAccessFolderType.General)
                                return false;
                else
                    return true; //remove folder types not related to import, admin mode and other
                        }
                        return true;
                    }
                );

                var data = new Tuple<bool, KeyValuePair<string, UserFolderWithAdditionalInfo>[]>(author, folders.ToArray());

                return new JsonResult
                {
                    Data = new DisplayDialogResponseResult
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._UploadForm, data),
                        DialogTitle = Strings.UploadDialogTitle,
                        DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer",
                        OKText = Strings.UploadButton,
                        CancelText = CommonStrings.Cancel
                    }
                };
            }
        }

        /// <summary>
        /// MoveToArchiveBySetting is true only when finishing and the user's
        /// MoveDictationsToArchive setting is on, so a suspend always gets false. The extension
        /// list goes back with the dialog so the client has it while the form is open.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RequestFinishSuspendDictationForm(RequestFinishSuspendDictationFormRequest request)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                bool isFinish = request.IsFinish;
                var model = new FinishOrSuspendOptionsModel
                {
                    IsFinish = isFinish,
                    MoveToArchiveBySetting = isFinish && userInfo.MoveDictationsToArchive
                };
                return new JsonResult
                {
                    Data = new RequestFinishSuspendDictationFormResponse
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._FinishSuspendForm, model),
                        DialogTitle = isFinish ? Strings.FinishTranscription : Strings.SuspendTranscription,
                        DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer",
                        OKText = CommonStrings.OK,
                        CancelText = CommonStrings.Cancel,
                        UnsupportedAttachmentExtensions = UnsupportedAttachmentExtensions
                    }
                };
            }
        }

        /// <summary>
        /// Creates one item per value of NumberOfSpeakers, with the numeric value as ID. The label
        /// is read from the resource named TSNumberOfSpeakersOption followed by the value's name.
        /// ResourceManager.GetString returns null when no such resource exists, so a value without
        /// a matching string gets a null Name.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RequestSelectNumberOfSpeakersForm()
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                List<NumberOfSpeakersItem> NumberOfSpeakersList = new List<NumberOfSpeakersItem>();
                foreach (NumberOfSpeakers numberOfSpeaker in Enum.GetValues(typeof(NumberOfSpeakers)))
                {
                    NumberOfSpeakersList.Add(new NumberOfSpeakersItem()
                    {
                        ID = (int)numberOfSpeaker,
                        Name = Strings.ResourceManager.GetString("TSNumberOfSpeakersOption" + numberOfSpeaker.ToString())
                    });
                }

                return new JsonResult
                {
                    Data = new DisplayDialogResponseResult
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._TSNumberOfSpeakersForm, NumberOfSpeakersList),
                        DialogTitle = Strings.NumberOfSpeakers_Title,
                        DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer",
                        OKText = Strings.SendToTS_Button,
                        CancelText = CommonStrings.Cancel
                    }
                };
            }
        }

        [HttpPost]
        public virtual JsonResult RequestSelectSRLanguageForm()
        {
            Trace.LogEnter(nameof(DictationController), nameof(RequestSelectSRLanguageForm));

            // Each allowed language code is paired with its display name in the UI language taken
            // from the cookie, and a new helper is built for each code.
            var SRLanguageList = OF.GetInstance<UserInformationProvider>().AllowedSRLanguages
                .Select(s => new SRLanguageItem()
                {
                    Code = s,
                    Name = new CyteTroVoiceRecognitionLanguageHelper(LanguageHelper.GetAndMapCookieLang()).GetLanguageDisplayedValue(s)
                }).ToList();

            return new JsonResult
            {
                Data = new DisplayDialogResponseResult
                {
                    IsOperationSuccessful = true,
                    Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._SRLanguageForm, SRLanguageList),
                    DialogTitle = Strings.SRLanguage_Title,
                    DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer",
                    OKText = Strings.SendToSR_Button,
                    CancelText = CommonStrings.Cancel
                }
            };
        }

        /// <summary>
        /// Differs from CheckDictation only in passing true as the second argument to the same
        /// CheckForDownload operation.
        /// </summary>
        [HttpPost]
        public virtual JsonResult CheckAttachment(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(CheckAttachment));
            return new CheckForDownload(request, true).Execute();
        }

        /// <summary>
        /// Passes false where CheckAttachment passes true.
        /// </summary>
        [HttpPost]
        public virtual JsonResult CheckDictation(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(CheckDictation));
            return new CheckForDownload(request, false).Execute();
        }

        /// <summary>
        /// Registers a dictation that has already been uploaded. The path is built from the folder
        /// resolved by id plus Hierarchy and Name, and it must stay inside that folder, otherwise a
        /// failure result is returned. The dictation's properties are then read, put into the cache
        /// and passed to the back end. Failures in the cache and back-end steps are logged and do
        /// not stop the call.
        /// </summary>
        [HttpPost]
        public virtual JsonResult FinalizeUploadedDictation(FinalizeUploadDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(FinalizeUploadedDictation));
            try
            {

            string folderPath = OF.GetInstance<FolderHelper>().GetResolvedPathByDirectoryID(request.FolderID);
            string dictionationPath = Path.Combine(folderPath, request.Hierarchy, request.Name);
                // Example: folder "D:\Dict", hierarchy "..\Other" and name "a.ds2" combine to a
                // path that resolves to "D:\Other\a.ds2". That path does not start with
                // "D:\Dict\", so the call fails here.
                if (!IsPathInsideFolder(folderPath, dictionationPath))
                    return new JsonResult { Data = new FinalizeUploadDictationResult { IsOperationSuccessful = false } };
                // If reading the properties throws, the outer catch returns a failure; a cache
                // error, by contrast, is only logged.
                var dictProp = OF.GetInstance<DictationPropertyControl>().GetDictationProperty(dictionationPath);
                try { DictationCacheManager.I.AddOrUpdateDictationCacheItem(folderPath, dictProp); }
                catch(Exception ex) { Trace.LogError(ex); }

            try
            {
                // The properties are saved only when the back-end call returns true.
                if (BackEndHelper.I.AddDpmDownloadedDictationInformation(dictProp, request.Name))
                    dictProp.SaveDictationProperties();
            }
            catch(Exception ex) { Trace.LogError(ex); }  // AddDpm... throws error if dictation or dictation properties are missign, hence must be called last, to do the least damage possible

            // IsOperationSuccessful depends only on Name being non-empty, not on whether the cache
            // or back-end steps succeeded.
            return new JsonResult { Data = new FinalizeUploadDictationResult { IsOperationSuccessful = !string.IsNullOrEmpty(request.Name), DictationName = request.Name } };
            }
            catch (Exception)
            {
                // Any other exception, such as a null part passed to Path.Combine, returns a plain
                // failure without being logged.
                return new JsonResult { Data = new FinalizeUploadDictationResult { IsOperationSuccessful = false } };
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks, ignoring case, that the target starts
        /// with the folder path plus a trailing separator. The added separator keeps "D:\Dict" from
        /// matching "D:\Dict2\x", and an empty folder path is taken as the current directory. A
        /// path equal to the folder itself returns false, because it lacks the trailing separator.
        /// </summary>
        private static bool IsPathInsideFolder(string folderPath, string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion



        #region delete dictation
        [HttpPost]
        public virtual JsonResult DeleteDictation(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(DeleteDictation));
            return new DeleteDictation(request).Execute();
        }

        [HttpPost]
        public virtual JsonResult FinishOrSuspendAndAttachToDictation(FinishOrSuspendAndAttachToDictationRequest request)
        {
            // Uses the same FinishOrSuspendDictation operation as FinishOrSuspendDictation, with
            // the attach request type, and writes no entry trace.
            return new FinishOrSuspendDictation(request).Execute();
        }

        #endregion delete dictation 

        #region Check local dictation service

        [HttpPost]
        public virtual JsonResult RequestLocalServiceMissingForm()
        {
            // The partial view gets a null model. The dialog-error class and the Download label on
            // the OK button set this dialog apart from the others.
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                return new JsonResult
                {
                    Data = new DisplayDialogResponseResult
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._LocalServiceMissingForm, null),
                        DialogTitle = Strings.LocalServiceMissingTitle,
                        DialogClass = "ui-upload-dialog dialog-has-footer dialog-has-gray-footer dialog-error LocalServiceMissingForm",
                        OKText = CommonStrings.Download,
                        CancelText = CommonStrings.Cancel
                    }
                };
            }
        }

        #endregion

        #region changing state via status bar

        [HttpPost]
        public virtual JsonResult RequestChangeDictationStateForm(ChangeDictationStateRequest request)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {
                UserInformationProvider userInfo = OF.GetInstance<UserInformationProvider>();
                DictationHelper dictationHelper = OF.GetInstance<DictationHelper>();
                // The states offered depend on both the dictation's current state and the user's
                // role.
                List<DictationStateItem> availableStateItemsToChange = dictationHelper.getAvailableStateToChange(request.DictationState, userInfo.Role);
                return new JsonResult
                {
                    Data = new DisplayDialogResponseResult
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._ChangeDictationStateForm, availableStateItemsToChange),
                        DialogTitle = Strings.ChangeDictationState,
                        DialogClass = "dialog-has-footer dialog-has-gray-footer",
                        OKText = CommonStrings.OK,
                        CancelText = CommonStrings.Cancel
                    }
                };
            }
        }

        [HttpPost]
        public virtual JsonResult ChangeStateToDictation(ChangeStateRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(ChangeStateToDictation));
            return new ChangeDictationState(request).Execute();
        }

        #endregion

        #region change properties via status bar

        [HttpPost]
        public virtual JsonResult PrepareChangeDictationPropertiesRequest(ChangeStateRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(PrepareChangeDictationPropertiesRequest));
            return new PrepareChangeDictationProperties(request).Execute();
        }

        /// <summary>
        /// Adjusts the editability of the property list before rendering it. Read-only requests
        /// show only a Close button, with CancelText null. Otherwise authors have Title, WorkType,
        /// Keyword and Barcode hidden while other roles may edit them, and the custom, comment,
        /// category and department fields are editable for everyone. Priority is hidden for every
        /// type except Recorder, which also makes the file name editable with a 250-character
        /// limit.
        /// </summary>
        [HttpPost]
        public virtual JsonResult RequestChangeDictationPropertiesForm(ChangeDictationPropertiesRequest request)
        {
            using (Logger logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
            {

                //Cancel & Ok button 
                string cancelButton = CommonStrings.Cancel;
                string okButton = CommonStrings.OK;

                // Author/Tran'ist
                UserRole currentRole = OF.GetInstance<UserInformationProvider>().Role;

                List<DictationProperty> addedDictationProprties = OF.GetInstance<DictationProperties>().dictationProperties;

                if (request.DictPropType == GetDictPropType.ReadOnly)
                {
                    okButton = CommonStrings.Close;
                    cancelButton = null;
                }
                else

                { // for 'transcriptionist' only - can change priority, filename
                    // Entries are found by comparing Label with the localized resource strings,
                    // and FindLast takes the last match. The labels in the list must therefore
                    // come from the same resources and culture.
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Title).Editable = currentRole == UserRole.Author ? DictationProperty.Edit.Hidden : DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_WorkType).Editable = currentRole == UserRole.Author ? DictationProperty.Edit.Hidden : DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Keyword).Editable = currentRole == UserRole.Author ? DictationProperty.Edit.Hidden : DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Barcode).Editable = currentRole == UserRole.Author ? DictationProperty.Edit.Hidden : DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Custom1).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Custom2).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Custom3).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Custom4).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Custom5).Editable = DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Comment).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Category).Editable = DictationProperty.Edit.CanEdit; ;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Department).Editable = DictationProperty.Edit.CanEdit;
                }

                if (request.DictPropType != GetDictPropType.Recorder)
                {
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Priority).Editable = DictationProperty.Edit.Hidden;

                }


                else
                {
                    // filename is editable for Recorder
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_Priority).Editable = DictationProperty.Edit.CanEdit;
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_FileName).Editable = DictationProperty.Edit.FileName;
                    // Maxlength is set only in the Recorder case; the other branches leave the
                    // entry's existing limit.
                    addedDictationProprties.FindLast(v => v.Label == Strings.DictProp_FileName).Maxlength = 250;
                }

                return new JsonResult
                {
                    Data = new DisplayDialogResponseResult
                    {
                        IsOperationSuccessful = true,
                        Content = OF.GetInstance<ControllerHelper>().RenderPartialViewToString(this, MVC.Shared.Views.Controls._ChangeDictationPropertiesForm, addedDictationProprties),
                        DialogTitle = Strings.Properties,
                        DialogClass = "dialog-has-footer dialog-has-gray-footer",
                        OKText = okButton,
                        CancelText = cancelButton
                    }
                };
            }
        }


        /// <summary>
        /// An author whose request is not a download has the properties written to the XML file
        /// directly and gets back a Dictation built from the request values. Authors changing a
        /// downloaded dictation, and every other role, go through their own operation classes.
        /// Exceptions become an error result from OperationResponseResult.
        /// </summary>
        [HttpPost]
        public virtual JsonResult ChangePropertiesToDictation(ChangePropertiesRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(ChangePropertiesToDictation));
            try
            {
                //User role - Recorder or Transcritionist
                UserRole currentRole = OF.GetInstance<UserInformationProvider>().Role;
                if (currentRole == UserRole.Author)
                {
                    if (request.requestVMType != RequestVMTypeEnum.DownloadDictation)
                    {
                        // writing to the XML file.
                        DictationFileRepositoryFactory.Build(request).WriteDictationPropertiesToXML(request);
                        // Example: priority true with title "A" returns a Dictation with Title "A"
                        // and Priority 10. No other field of the stored dictation is read back,
                        // and NeedToRefresh is false.
                        return new JsonResult { Data = new ModifyDictationResult() { Dictation = new Dictation() { Title = request.title, Worktype = request.worktype, Category = request.category, Department = request.department, Keyword = request.keyword, DPMBarcode = request.barcode, Custom1 = request.custom1, Custom2 = request.custom2, Custom3 = request.custom3, Custom4 = request.custom4, Custom5 = request.custom5, Comment = request.comment, Priority = request.priority ? 10 : 0, Name = request.filename }, IsOperationSuccessful = true, NeedToRefresh = false } };
                    }
                    else
                    {
                        // Download Dictation - Change properties to Dictation for Author
                        return new ChangeDictationPropertiesAuthor(request).Execute();
                    }
                }
                else
                {
                    return new ChangeDictationPropertiesTranscriptionist(request).Execute();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return OperationResponseResult.Error(ex);
            }
        }

        #endregion


        [HttpPost]
        public virtual JsonResult SendDictationToArchive(EditDictationRequest request)
        {
            Trace.LogEnter(nameof(DictationController), nameof(SendDictationToArchive));
            return new SendDictationToArchive(request).Execute();
        }

    }

}
