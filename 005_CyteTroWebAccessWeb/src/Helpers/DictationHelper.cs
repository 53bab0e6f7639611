/*
 * Serves the dictation pages with these jobs: unread reminders chosen by role, text for sound
 * lengths and dates, audio type detection from the file name, checks on whether a recording can be
 * played or continued, paging of dictation search results, the state changes each role may pick,
 * archive checks and moves, temporary upload names, renaming with retries, and a check on PCM WAV
 * headers. The overloads of IsContiuneAllowed and IsPlayable that take audio properties first
 * build an AudioHeaderData through GetAudioHeaderData and then pass it to the overload that takes
 * the header. Paging is handled by GetDictationPageDataWithLog. It clones the client request and
 * may recount the total pages through
 * UpdateQueryParameterTotalDictationsAndCurrentPageIfNecessary. It then fetches the page with
 * GetDictationPage, and BuildDictationPageDataWithLog packs the result. Those methods share one
 * request object, so a change to the page number or total made by one step is seen by the next
 * fetch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Configuration;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictControllerExtensions;
using static Zentevik.GALNENIA.SpeechExec.Trace;
using CyteTro.Core.Web;
using CyteTro.Service.Logic;
using CyteTro.Service.Logic.Audio;
using CyteTro.Service.Logic.DataAccess;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Logic.Exceptions.UserExceptions;
using CyteTro.Service.Logic.Helpers;
using CyteTro.Service.Logic.Model;
using CyteTro.Service.Web.Common.Types;
using CyteTro.Web.Common.Helpers;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.Models;
using CyteTro.WebAccess.Web.ScriptViewModels;
using Web.Logging;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class DictationHelper
    {
        /// <summary>
        /// 24-hour clock to the minute, with no seconds. GetTimezoneDate and FormatDate both use
        /// it, so both give the same text shape.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// Gives an empty array unless both the unread feature and the reminder/counter feature are
        /// on. Otherwise it builds the unread query for the user's role and asks the repository for
        /// reminders relative to the time the page data was last loaded. It keeps only the
        /// Dictation of each result.
        /// </summary>
        public virtual Dictation[] GetReminders(User user, IDictationRepository dictationRepository, UserInformationProvider userInfoProvider)
        {
            using (var log = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                // Starting from an empty array means callers get a value they can enumerate, never
                // null, when the features are off.
                var reminders = new Dictation[0];
                if (userInfoProvider.IsUnreadEnabled && userInfoProvider.ReminderAndCounterEnabled)
                {
                    var query = this.GetIsUnreadQuery(user, dictationRepository);
                    reminders = dictationRepository.GetReminders(query, userInfoProvider.LastPageDataLoadTimeUtc).Select(d => d.Dictation).Cast<Dictation>().ToArray();
                }

                return reminders;
            }
        }

        /// <summary>
        /// Only authors and transcriptionists have an unread query. Any other role throws
        /// InvalidOperationException. GetReminders does not catch it, so the exception reaches its
        /// caller.
        /// </summary>
        public IEnumerable<ISearchDictation> GetIsUnreadQuery(User user, IDictationRepository dictationRepository)
        {
            switch (user.Role)
            {
                case UserRole.Author:
                    return dictationRepository.GetAllUnreadDictationQueryForAuthor(user);

                case UserRole.Transcriptionist:
                    return dictationRepository.GetAllUnreadDictationQueryForTranscriptionist(user);

                default:
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: role is {0}", user.Role));
            }
        }

        /// <summary>
        /// Null gives an empty string. Otherwise whole days are folded into the hour field, so
        /// lengths over a day do not wrap at 24. For example, 90061000 ms is 1 day, 1 h, 1 min and
        /// 1 s, which prints as "25:01:01". Milliseconds are dropped without rounding, so 1999 ms
        /// gives "00:00:01".
        /// </summary>
        public virtual string GetSoundLength(int? soundLengthInMsec)
        {
            if (soundLengthInMsec == null)
            {
                return "";
            }

            var soundLength = TimeSpan.FromMilliseconds(soundLengthInMsec.Value);

            if (soundLength.Hours > 99)
            {
                return string.Format("{0:D3}:{1:D2}:{2:D2}", soundLength.Hours + (soundLength.Days * 24), soundLength.Minutes, soundLength.Seconds);
            }
            // D2 sets a minimum of two digits, so larger hour totals still print in full. For
            // example, 100 hours gives "100:00:00".
            return string.Format("{0:D2}:{1:D2}:{2:D2}", soundLength.Hours + (soundLength.Days * 24), soundLength.Minutes, soundLength.Seconds);
        }

        /// <summary>
        /// The offset in minutes is subtracted from the UTC time. For example, 12:00 UTC with an
        /// offset of 60 gives 11:00, and an offset of -120 gives 14:00.
        /// </summary>
        public virtual string GetTimezoneDate(DateTime utcDate, UserInformationProvider userInfoProvider)
        {
            return utcDate.Subtract(TimeSpan.FromMinutes(userInfoProvider.TimezoneOffsetInMinutes)).ToString(DateTimeFormat);
        }

        /// <summary>
        /// DateTime.MinValue stands for "no date" and gives an empty string instead of the year-1
        /// timestamp.
        /// </summary>
        public virtual string FormatDate(DateTime date)
        {
            if (date != DateTime.MinValue)
            {
                return date.ToString(DateTimeFormat);
            }

            return "";
        }

        /// <summary>
        /// The type comes only from the sound file name, checked in the order DS2, MP3, WAV. DS2
        /// and MP3 give a header with just Type set. Only WAV also loads AudioProperties. A null
        /// input, or a name with none of these extensions, gives null.
        /// </summary>
        public AudioHeaderData GetAudioHeaderData(IGetDictAudioProperties dictAudioProperties)
        {
            if (dictAudioProperties == null)
            {
                return null;
            }

            var soundFileName = dictAudioProperties.GetSoundFileName();
            var audioHeader = new AudioHeaderData();

            var dictationFileNameHelper = new DictationFileNameHelper();

            if (dictationFileNameHelper.IsDs2File(soundFileName))
            {
                audioHeader.Type = AudioType.Ds2;
                return audioHeader;
            }

            if (dictationFileNameHelper.IsMp3File(soundFileName))
            {
                audioHeader.Type = AudioType.Mp3;
                return audioHeader;
            }

            if (dictationFileNameHelper.IsWavFile(soundFileName))
            {
                audioHeader.Type = AudioType.Wav;
            }
            else
            {
                return null;
            }

            // Non-WAV headers leave AudioProperties unset. The checks in IsContiuneAllowed test
            // Type == Wav first, and && short-circuits, so the properties are never read for DS2
            // or MP3.
            audioHeader.AudioProperties = dictAudioProperties.GetAudioProperties();

            return audioHeader;
        }

        /// <summary>
        /// Any exception from building the header or from the check is logged and turned into
        /// false, so callers get a plain yes or no.
        /// </summary>
        public virtual bool IsContiuneAllowed(IGetDictAudioProperties dictAudioProperties, UserRole userRole)
        {
            using (var log = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                try
                {
                    var audioHeaderData = this.GetAudioHeaderData(dictAudioProperties);

                    return this.IsContiuneAllowed(audioHeaderData, userRole);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Continuing a recording is allowed only for 16 kHz, 16-bit, mono PCM WAV. The browser
        /// must not be IE11, the user must be an author, and recovery must not be available for the
        /// user. A null header or any exception gives false.
        /// </summary>
        public virtual bool IsContiuneAllowed(AudioHeaderData audioHeaderData, UserRole userRole)
        {
            using (var log = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                try
                {
                    if (audioHeaderData == null)
                    {
                        return false;
                    }

                    // 32000 average bytes per second is what these settings imply: 16000 samples ×
                    // 1 channel × 2 bytes. A header whose byte rate disagrees with that is
                    // refused.
                    return audioHeaderData.Type == AudioType.Wav
                        && audioHeaderData.AudioProperties.nAvgBytesPerSec == 32000
                        && audioHeaderData.AudioProperties.nChannels == 1
                        && audioHeaderData.AudioProperties.wBitsPerSample == 16
                        && audioHeaderData.AudioProperties.nSamplesPerSec == 16000
                        && audioHeaderData.IsPCM == true
                        && BrowserHelper.IsIE11 == false
                        && userRole == UserRole.Author
                        && !DictationFileRepositoryFactory.I.IsRecoveryAvailableForUser();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the header from the properties and then applies the header check. Exceptions are
        /// logged and give false.
        /// </summary>
        public virtual bool IsPlayable(IGetDictAudioProperties dictAudioProperties)
        {
            using (var log = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                try
                {
                    var audioHeaderData = this.GetAudioHeaderData(dictAudioProperties);

                    return this.IsPlayable(audioHeaderData);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Null is not playable. DS2 and MP3 are always reported as playable. WAV depends on its
        /// encoding, as the next check shows.
        /// </summary>
        public virtual bool IsPlayable(AudioHeaderData audioHeaderData)
        {
            using (var log = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                try
                {
                    if (audioHeaderData == null)
                    {
                        return false;
                    }

                    if (audioHeaderData.Type == AudioType.Wav)
                    {
                        // && binds tighter than ||, so a Zentevik ADPCM WAV plays in any browser.
                        // A PCM WAV plays only when the browser is not IE11.
                        return audioHeaderData.Type == AudioType.Wav && (audioHeaderData.IsZentevikAdpcm || audioHeaderData.IsPCM && !BrowserHelper.IsIE11);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
        }
        /// <summary>
        /// Counts every match of the search, divides by the page size and rounds up. For example,
        /// 45 matches with a page size of 20 gives 2.25, which becomes 3 pages. Zero matches still
        /// report 1 page, so the client never sees a total of 0.
        /// </summary>
        public virtual int GetSortedDictationPageCount(GetDictationPageParams queryParams)
        {
            var result = (int)Math.Ceiling(new SearchHelper().SearchDictations(queryParams).Count() / (double)queryParams.Request.RequestedPageSize);

            return result == 0 ? 1 : result;
        }
        /// <summary>
        /// Runs the search with the current parameters and materialises it. The paging method calls
        /// this again after changing fields of queryParams.Request, so each call sees the latest
        /// page number and total.
        /// </summary>
        public virtual ISearchDictation[] GetDictationPage(GetDictationPageParams queryParams)
        {
            return OF.GetInstance<SearchHelper>().SearchDictations(queryParams).ToArray();
        }
        /// <summary>
        /// Gives the requested page, or a nearby page when that page turns out empty. Suppose a
        /// client on page 5 of 5 asks after dictations were removed, so only 4 pages remain. The
        /// first fetch is empty, so the total is recounted to 4 and the page clamped to 4, then
        /// fetched again. If that is still empty, page 1 is served and the total drops by one. The
        /// page and total that were actually used are returned with the dictations.
        /// </summary>
        public virtual DictationPageDataWithLog GetDictationPageDataWithLog(User user, IDictationRepository dictationRepository,
            GetDictationPageRequest request)
        {
            using (var logger = Logger.GetLogger(MethodBase.GetCurrentMethod()))
            {
                // The user is checked before the request, so a call with both null reports
                // UserNotFoundException.
                if (user == null)
                {
                    throw new UserNotFoundException();
                }
                if (request == null)
                {
                    throw new ArgumentNullException();
                }

                // Log lines are collected whatever the setting. BuildDictationPageDataWithLog
                // sends them to the client only when server-side logging is on.
                var debugLogForTheClient = new ClientSideDebugLogHelper(request.ServerSideLoggingEnabled);

                debugLogForTheClient.Add($"Request from client:\n" +
                    $"CurrentPage: {request.RequestedPageNumber}\n" +
                    $"CurrentTotalPages: {request.CurrentTotalPages}\n" +
                    $"SortByField: {request.SortByField}\n" +
                    $"SortDescending: {request.SortDescending}\n" +
                    $"ForceTotalPageUpdate: {request.ForceTotalPageUpdate}\n" +
                    $"IsManual: {request.IsManual}");

                // Counts the recounts already done. Later this stops the empty-page recovery from
                // recounting a second time.
                var queryCount = 0;

                // Works on a clone so the caller's request is left as it was. All later changes to
                // page number and total go to newParameters, and queryParams.Request points at
                // that same object.
                var newParameters = request.Clone() as GetDictationPageRequest;

                var queryParams = new GetDictationPageParams
                {
                    User = user,
                    DictationRepository = dictationRepository,
                    Request = newParameters,
                    ApplyCount = request.ForceTotalPageUpdate
                };

                // A forced update recounts before the first fetch. It also raises queryCount to 1,
                // so the empty-page recovery below skips its own recount.
                if (queryParams.ApplyCount)
                {
                    debugLogForTheClient.Add($"ForceUpdate: true, RequestedPage: {newParameters.RequestedPageNumber}" +
                        $" CurrentTotalPages: {newParameters.CurrentTotalPages}");
                    UpdateQueryParameterTotalDictationsAndCurrentPageIfNecessary(ref queryParams);
                    debugLogForTheClient.Add($"After force update: RequestedPage: {newParameters.RequestedPageNumber}" +
                        $" CurrentTotalPages: {newParameters.CurrentTotalPages}");
                    queryCount++;
                    debugLogForTheClient.Add($"queryCount: " + queryCount);
                }
                // The first fetch uses the page number as the client sent it, or as clamped by the
                // forced recount.
                var dictationOnThePage = GetDictationPage(queryParams);

                if (dictationOnThePage != null)
                {
                    //if we are on the first page and do not have results, falling back on search has no effect arround the borders
                    //if we have results we do not need to improove performance by falling back to the search
                    if (dictationOnThePage.Length > 0 || newParameters.RequestedPageNumber == 1)
                    {
                        debugLogForTheClient.Add("Page available, returning pageData.");
                        return BuildDictationPageDataWithLog(queryParams, dictationOnThePage, debugLogForTheClient);
                    }
                    // Reaching this point means the page is empty and is not page 1.
                    debugLogForTheClient.Add("Page unavailable, falling back to TotalPages counted in sql. " +
                        "QueryCount=" + queryCount);
                    // if fallbackattempt is still 0,
                    // we want to double check that our count is right
                    if (queryCount < 1)
                    {
                        // The recount may clamp RequestedPageNumber down to the new last page, and
                        // the refetch then uses that page.
                        UpdateQueryParameterTotalDictationsAndCurrentPageIfNecessary(ref queryParams);
                        queryCount++;
                        dictationOnThePage = GetDictationPage(queryParams);
                    }

                    if (dictationOnThePage != null)
                    {
                        // requested page is now populated by requested amount of records
                        if (dictationOnThePage.Length > 0 || newParameters.RequestedPageNumber == 1)
                        {                            
                            debugLogForTheClient.Add("Page available, returning pageData. " +
                                "NewTotalPages=" + newParameters.CurrentTotalPages);
                            return BuildDictationPageDataWithLog(queryParams, dictationOnThePage, debugLogForTheClient);
                        }
                        // requested page is still not populated by requested amount of records after count double check
                        // try to decrease count by 1 to pull upper page by requested page seze
                        else
                        {
                            debugLogForTheClient.Add("Page unavailable, falling back to Page 1.");
                            // Falls back to page 1. The total is lowered by one without a new
                            // count, and never below 1. Whatever this fetch returns is sent back,
                            // even if it is empty.
                            newParameters.RequestedPageNumber = 1;
                            if (newParameters.CurrentTotalPages > 1)
                            {
                                newParameters.CurrentTotalPages--;
                                debugLogForTheClient.Add("TotalPages decreased by 1 page. NewTotalPages=" + newParameters.CurrentTotalPages);
                            }
                            dictationOnThePage = GetDictationPage(queryParams);
                            return BuildDictationPageDataWithLog(queryParams, dictationOnThePage, debugLogForTheClient);
                        }
                    }
                    // something went wrong, GetDictationPage failed
                    else
                    {
                        // A null page result is logged and thrown as ArgumentNullException with no
                        // parameter name. This happens both after the refetch and after the first
                        // fetch.
                        logger.Error("dictationOnThePage returned as a null value");
                        throw new ArgumentNullException();
                    }
                }
                // something went wrong, GetDictationPage failed
                else
                {
                    logger.Error("dictationOnThePage returned as a null value");
                    throw new ArgumentNullException();
                }
            }
        }

        /// <summary>
        /// Turns ApplyCount on only for the count, stores the new total in the shared request, and
        /// then turns it off again for later page fetches. The page number is clamped to the new
        /// total. For example, requested page 7 with a new count of 5 becomes page 5. The count is
        /// never below 1, so the page is never set to 0 here.
        /// </summary>
        public void UpdateQueryParameterTotalDictationsAndCurrentPageIfNecessary(ref GetDictationPageParams queryParams)
        {
            var newParameters = queryParams.Request;
            //we want to use count in the search
            queryParams.ApplyCount = true;
            //apply new count to the search parameters
            newParameters.CurrentTotalPages = GetSortedDictationPageCount(queryParams);
            //if possible we want to rescue current page number somehow
            if (newParameters.RequestedPageNumber > newParameters.CurrentTotalPages)
            {
                newParameters.RequestedPageNumber = newParameters.CurrentTotalPages;
            }
            // it keep original purpose of search service method
            queryParams.ApplyCount = false;
        }

        /// <summary>
        /// The current page and total come from the request after any changes made during paging.
        /// Log lines are attached only when server-side logging is on; otherwise LogLines is null.
        /// </summary>
        public DictationPageDataWithLog BuildDictationPageDataWithLog(GetDictationPageParams queryParams, 
            ISearchDictation[] dictations, ClientSideDebugLogHelper debugLogForTheClient)
        {
            return new DictationPageDataWithLog
            {
                Dictations = dictations,
                NewCurrentPage = queryParams.Request.RequestedPageNumber,
                NewTotalPages = queryParams.Request.CurrentTotalPages,
                LogLines = OF.GetInstance<UserInformationProvider>().ServerSideLogging ? debugLogForTheClient.GetLogs() : null
                                                                        // we do not want to see logs on the client
            };
        }

        /// <summary>
        /// 8 and above count as high priority. 7 does not.
        /// </summary>
        public virtual bool IsHighPriority(int priority)
        {
            return priority > 7;
        }

        /// <summary>
        /// Authors get the author table. Every other role gets the transcriptionist table. Each
        /// state is wrapped in a DictationStateItem.
        /// </summary>
        public virtual List<DictationStateItem> getAvailableStateToChange(enDictationState dictationState, UserRole userRole)
        {
            return (userRole == UserRole.Author ? getAvailableStateToChangeAuthor(dictationState) : getAvailableStateToChangeTranscriptionist(dictationState)).Select(s => new DictationStateItem(s)).ToList();
        }

        /// <summary>
        /// A pending dictation can go to ReturnedToAuthor or Completed. The four states
        /// ReturnedToAuthor, Completed, Signed and InProgress can move among themselves, including
        /// to the same state. ForTS and ForSR can switch between each other or go to InProgress.
        /// Any other state, New for example, gives an empty list.
        /// </summary>
        public virtual List<enDictationState> getAvailableStateToChangeAuthor(enDictationState dictationState)
        {
            var destinationStates = new List<enDictationState>();
            switch (dictationState)
            {
                case enDictationState.Pending:
                    destinationStates.Add(enDictationState.ReturnedToAuthor);
                    destinationStates.Add(enDictationState.Completed);
                    break;
                case enDictationState.ReturnedToAuthor:
                case enDictationState.Completed:
                case enDictationState.Signed:
                case enDictationState.InProgress:
                    destinationStates.Add(enDictationState.ReturnedToAuthor);
                    destinationStates.Add(enDictationState.Completed);
                    destinationStates.Add(enDictationState.Signed);
                    destinationStates.Add(enDictationState.InProgress);
                    break;
                case enDictationState.ForTS:
                case enDictationState.ForSR:
                    destinationStates.Add(enDictationState.ForTS);
                    destinationStates.Add(enDictationState.ForSR);
                    destinationStates.Add(enDictationState.InProgress);
                    break;
                default:
                    break;
            }

            return destinationStates;
        }

        /// <summary>
        /// Unlike the author table, ReturnedToAuthor is never a target here, and New joins the
        /// group that moves to Completed, Signed or InProgress. Pending and unlisted states give an
        /// empty list.
        /// </summary>
        public virtual List<enDictationState> getAvailableStateToChangeTranscriptionist(enDictationState dictationState)
        {
            var destinationStates = new List<enDictationState>();
            switch (dictationState)
            {
                case enDictationState.ReturnedToAuthor:
                case enDictationState.Completed:
                case enDictationState.New:
                case enDictationState.Signed:
                case enDictationState.InProgress:
                    destinationStates.Add(enDictationState.Completed);
                    destinationStates.Add(enDictationState.Signed);
                    destinationStates.Add(enDictationState.InProgress);
                    break;
                case enDictationState.ForTS:
                case enDictationState.ForSR:
                    destinationStates.Add(enDictationState.ForTS);
                    destinationStates.Add(enDictationState.ForSR);
                    destinationStates.Add(enDictationState.InProgress);
                    break;
                default:
                    break;
            }

            return destinationStates;
        }

        /// <summary>
        /// True only for an in-progress dictation while the selected folder is none of the three
        /// archive views.
        /// </summary>
        public virtual bool CanBeSentToArchive(enDictationState dictationState)
        {
            var selectedFolder = OF.GetInstance<FolderHelper>().SelectedFolderID;
            return dictationState == enDictationState.InProgress
              && !new[] { FolderHelper.ArchiveFolderLast2Days, FolderHelper.ArchiveFolderLastWeek, FolderHelper.ArchiveFolderAll }.Any(f => f == selectedFolder);
        }

        /// <summary>
        /// Builds user ID, UTC time to the second, and six random characters, joined by
        /// underscores, with ".upl". Path.GetRandomFileName gives eight characters before its dot,
        /// so the first six never contain the dot. Two names made in the same second for the same
        /// user differ only in the random part.
        /// </summary>
        public virtual string createTemporaryFileName()
        {
            var userID = OF.GetInstance<UserInformationProvider>().UserID;
            var randomNamePart = Path.GetRandomFileName().Substring(0, 6);
            var dateTime = DateTime.UtcNow.ToString("yyMMddHHmmss");
            // Example:   "AAA_111213141516_222222.upl";
            return $"{userID}_{dateTime}_{randomNamePart}.upl";
        }

        /// <summary>
        /// Tries to move the temporary file to originalName inside folderPath. Any failure, not
        /// only a name clash, moves on to name_000, name_001 and so on. For example, "rec.ds2" is
        /// followed by "rec_000.ds2" and then "rec_001.ds2". This goes on for up to one second. The
        /// return value is the file name without its folder. On timeout it is the temporary file's
        /// own name.
        /// </summary>
        public virtual string TryRename(DictationPropertyControl dc, string originalName,
            string tmpFileFullPathWithNewExtension, string folderPath)
        {
            LogEnter("DictationHelper", "TryRename");

            IDictationFileManager dictationFileManager = dc.GetDictationControllerFileManager();

            DateTime timeout = DateTime.UtcNow.AddMilliseconds(1000);

            int i = 0;
            string newDictationName = Path.Combine(folderPath, originalName);
            string name = Path.GetFileNameWithoutExtension(originalName);
            string ext = Path.GetExtension(originalName);

            while (timeout.CompareTo(DateTime.UtcNow) > 0)
            {
                try
                {
                    dictationFileManager.Move(tmpFileFullPathWithNewExtension, newDictationName);
                    return Path.GetFileName(newDictationName);
                }
                catch (Exception)
                {
                    newDictationName = Path.Combine(folderPath, $"{name}_{i:D3}{ext}");
                    i++;
                }
            }

            return Path.GetFileName(tmpFileFullPathWithNewExtension);
        }

        /// <summary>
        /// Checks a file against the empty PCM WAV header template. It reads up to 10 KB and lets
        /// the file stay open for others' reads and writes. Each template byte must match, except
        /// bytes 4–7, which hold the RIFF chunk size, and bytes 40–43, which the code likewise
        /// allows to differ. Any exception gives false.
        /// </summary>
        public virtual bool IsDictationPCMWAVHeaderSupported(string dictationFullPath)
        {
            try
            {
                int headerTotalLength = 10 * 1024;
                byte[] bytesHeader = new byte[headerTotalLength];
                using (FileStream fs = new FileStream(dictationFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    fs.Read(bytesHeader, 0, headerTotalLength);
                    for (int i = 0; i < PCMWAVHeaderWriter.HeaderSize; ++i)
                    {
                        if (bytesHeader[i] != PCMWAVHeaderWriter.EmptyWaveHeaderBytes[i])
                        {
                            // The nested tests allow a mismatch only in the two size fields. Any
                            // other differing byte fails the header.
                            if (i < 4 || i > 7)
                            {
                                if (i < 40 || i > 43)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    byte[] bytesChunkSize = new byte[] { bytesHeader[4],
                        bytesHeader [5],
                        bytesHeader [6],
                        bytesHeader [7],};
                    // The RIFF chunk size is the bytes that follow it in the file, which are the
                    // data plus the 36 header bytes after the size field.
                    uint chunkSize = BitConverter.ToUInt32(bytesChunkSize, 0);
                    var datainfo = DictationFileRepositoryFactory.I.GetDataPositionAndLengthInWavChunk(bytesHeader);
                    // For example, data of 32000 bytes with a chunk size of 32036 passes, while a
                    // chunk size of 32044 fails.
                    if ((long)chunkSize - datainfo.Length == 36)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the first folder in the session's folder list whose type is Archive. It throws if
        /// none exists or its path is unavailable; when no folder was found, the message ends with
        /// an empty path. The file keeps its name and moves into the subfolder given by
        /// GetArchiveSubfolderName(0).
        /// </summary>
        public virtual void MoveDictationToArchive(string dictationFullPath, UserInformationProvider userInfoProvider)
        {
            LogEnter("DictationHelper", "MoveDictationToArchive");

            var folder = userInfoProvider.UserFolders.Values.FirstOrDefault(x => x.FolderItem.Type == WebAccessFolderType.Archive);

            if (folder == null || !folder.FolderPathAvailable)
            {
                throw new Exception("Folder not found or not available in Session: " + folder?.ResolvedPath);
            }

            var sourceFolderPath = folder.ResolvedPath;
            var subFolderName = FolderHelper.GetArchiveSubfolderName(0);
            var destinationFolderPath = Path.Combine(sourceFolderPath, subFolderName);

            // The subfolder is created before the move, because the move needs the destination
            // folder to exist.
            Zentevik.GALNENIA.SpeechExec.Common.Utility.DirectoryHelper.createDirectory(destinationFolderPath);

            var dictationFileName = Path.GetFileName(dictationFullPath);
            string destination = Path.Combine(destinationFolderPath, dictationFileName);

            var dc = OF.GetInstance<DictationPropertyControl>();

            dc.GetDictationControllerFileManager().Move(dictationFullPath, destination);
        }
    }
}
