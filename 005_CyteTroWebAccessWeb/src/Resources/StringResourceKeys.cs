/*
 * Defines public string constants that name text resources for the dictation web front end: panel
 * labels, column headers, folder and filter names, dictation state names, dialog captions and
 * error messages. Each value is its field name with the Key_ prefix removed, so Key_Save holds
 * "Save". The class has no methods and no state, and nothing depends on call order. Callers read
 * the fields directly, and because they are const, the compiler copies each value into every
 * calling assembly at build time. Changing a value therefore needs those callers rebuilt before
 * they see it.
 */
using CyteTro.Web.Common.Helpers;
namespace CyteTro.WebAccess.Web.Resources
{
    #region String resource keys

    /// <summary>
    /// Member names must be unique within a class, and every value here mirrors its own name, so no
    /// two keys share a value. A new constant that breaks that pattern could collide with an
    /// existing key, and the compiler would not catch it. The class is not static but has no
    /// instance members, so callers reach keys as StringResourceKeys.Key_Name.
    /// </summary>
    public class StringResourceKeys
    {
        /// <summary>
        /// These four keys label the dictation information panel. Key_DictInfoLabel_State yields
        /// "DictInfoLabel_State", which names the label itself. The Key_DictState_ group further
        /// down instead names each individual state value.
        /// </summary>
        public const string Key_DictInfoLabel_Name = "DictInfoLabel_Name";
        public const string Key_DictInfoLabel_Priority = "DictInfoLabel_Priority";
        public const string Key_DictInfoLabel_State = "DictInfoLabel_State";
        public const string Key_DictInfoLabel_WorkType = "DictInfoLabel_WorkType";

        /// <summary>
        /// This block mixes failure messages with action captions for editing, sending, uploading,
        /// deleting and prioritising dictations. Const fields are referenced by name, so their
        /// position in the class changes nothing, and a new key can go in any block.
        /// </summary>
        public const string Key_FailedToEditDictation = "FailedToEditDictation";
        public const string Key_FailedToLoadDictationList = "FailedToLoadDictationList";
        public const string Key_FailedToValidateUserFinishedFolder = "FailedToValidateUserFinishedFolder";
        public const string Key_LoadingJava = "LoadingJava";
        public const string Key_OpeningDictation = "OpeningDictation";
        /// <summary>
        /// Key_SendToTS ("SendToTS") and Key_SendToTS_Button ("SendToTS_Button") further down are
        /// separate keys. Swapping them still compiles but resolves a different resource.
        /// </summary>
        public const string Key_SendToTS = "SendToTS";
        public const string Key_Stop = "Stop";
        public const string Key_TheEmailOrPasswordIsIncorrect = "TheEmailOrPasswordIsIncorrect";
        public const string Key_DictationCannotBeSentForTS = "DictationCannotBeSentForTS";
        public const string Key_DictationNotFound = "DictationNotFound";
        public const string Key_FailedToSendDictationForTS = "FailedToSendDictationForTS";
        public const string Key_DictationDeletedOnServer = "DictationDeletedOnServer";
        /// <summary>
        /// Key_UploadTitle and Key_UploadDialogTitle are distinct keys, even though the texts they
        /// name are both upload titles.
        /// </summary>
        public const string Key_UploadTitle = "UploadTitle";
        public const string Key_DownloadAttachment = "DownloadAttachment";
        public const string Key_DownloadingAttachment = "DownloadingAttachment";
        public const string Key_FailedToDownloadAttachment = "FailedToDownloadAttachment";
        public const string Key_UploadDialogTitle = "UploadDialogTitle";
        public const string Key_UploadButton = "UploadButton";
        public const string Key_DictationHasNoAttachment = "DictationHasNoAttachment";
        /// <summary>
        /// There is a second browse text at Key_BrowseTextForTranscriptionist. Code showing the
        /// prompt has to choose between the two keys itself.
        /// </summary>
        public const string Key_BrowseTextForAuthor = "BrowseTextForAuthor";
        public const string Key_FailedToPrepareDictationForUpload = "FailedToPrepareDictationForUpload";
        public const string Key_FailedToFinalizeUploadedDictation = "FailedToFinalizeUploadedDictation";
        public const string Key_DictationAlreadyExists = "DictationAlreadyExists";
        public const string Key_DictationChangedOnServer = "DictationChangedOnServer";
        public const string Key_FileNameColumn = "FileNameColumn";
        public const string Key_RemoveDictation = "RemoveDictation";
        public const string Key_DictationAlreadySentForTS = "DictationAlreadySentForTS";
        public const string Key_FailedToReadAudioLength = "FailedToReadAudioLength";
        public const string Key_DictationNotFoundInAssociatedFolder = "DictationNotFoundInAssociatedFolder";
        public const string Key_Delete = "Delete";
        public const string Key_FailedToDeleteDictation = "FailedToDeleteDictation";
        public const string Key_DictationCannotBeDeleted = "DictationCannotBeDeleted";
        public const string Key_UserNotFound = "UserNotFound";
        public const string Key_DictationCannotBePlayedBack = "DictationCannotBePlayedBack";
        public const string Key_FailedToAssignPriorityToDictation = "FailedToAssignPriorityToDictation";
        public const string Key_DictationCannotBePrioritized = "DictationCannotBePrioritized";
        /// <summary>
        /// Key_AssignPriority and Key_RemovePriority form a pair of captions. If one toggle
        /// switches between them, both keys must exist in every resource set.
        /// </summary>
        public const string Key_AssignPriority = "AssignPriority";
        public const string Key_RemovePriority = "RemovePriority";
        public const string Key_RecallFromTS = "RecallFromTS";
        public const string Key_FailedToRecallDictationFromMivoRioService = "FailedToRecallDictationFromMivoRioService";
        public const string Key_OperationFailedDueToSuspendedAccount = "OperationFailedDueToSuspendedAccount";
        public const string Key_BrowseTextForTranscriptionist = "BrowseTextForTranscriptionist";
        public const string Key_UploadManager_TransUploadIsNotAllowed = "UploadManager_TransUploadIsNotAllowed";
        public const string Key_SelectAuthor = "SelectAuthor";
        public const string Key_SupportedFileFormatsForUpload = "SupportedFileFormatsForUpload";
        public const string Key_TranscriptionistNotAssociatedToAuthor = "TranscriptionistNotAssociatedToAuthor";

        /// <summary>
        /// Column header keys are split across three blocks: these five, ten more starting at
        /// Key_ColumnHeaderCategory, and Key_ColumnHeaderFilePath near the login errors.
        /// Key_ColumnHeaderWorktype uses a lower-case t, unlike Key_FieldWorkType and
        /// Key_DictProp_WorkType, and that casing is part of its string value.
        /// </summary>
        public const string Key_ColumnHeaderAuthor = "ColumnHeaderAuthor";
        public const string Key_ColumnHeaderLength = "ColumnHeaderLength";
        public const string Key_ColumnHeaderName = "ColumnHeaderName";
        public const string Key_ColumnHeaderState = "ColumnHeaderState";
        public const string Key_ColumnHeaderWorktype = "ColumnHeaderWorktype";
        public const string Key_NoFilesHaveBeenUploadedYet = "NoFilesHaveBeenUploadedYet";
        public const string Key_UploadNowLink = "UploadNowLink";
        /// <summary>
        /// Key_SortBy is a lead-in caption, and the four keys after it name the sort choices. The
        /// choices cover finished, in progress, pending and priority.
        /// </summary>
        public const string Key_SortBy = "SortBy";
        public const string Key_SortByFinished = "SortByFinished";
        public const string Key_SortByInProgress = "SortByInProgress";
        public const string Key_SortByPending = "SortByPending";
        public const string Key_SortByPriority = "SortByPriority";


        /// <summary>
        /// These are captions and failures for the transcription player: attach, finish and suspend
        /// actions, and rate and volume labels.
        /// </summary>
        public const string Key_Attach = "Attach";
        public const string Key_Finish = "Finish";
        public const string Key_Suspend = "Suspend";
        public const string Key_Rate = "Rate";
        public const string Key_Volume = "Volume";
        public const string Key_FailedToPrepareAttachmentForUpload = "FailedToPrepareAttachmentForUpload";
        public const string Key_FailedToFinishAndAttachToDictation = "FailedToFinishAndAttachToDictation";
        public const string Key_FinishTranscription = "FinishTranscription";
        public const string Key_SuspendTranscription = "SuspendTranscription";
        public const string Key_FailedToFinishDictation = "FailedToFinishDictation";
        public const string Key_BrowseAttachmentButton = "BrowseAttachmentButton";
        public const string Key_BrowseAttachmentInstruction = "BrowseAttachmentInstruction";
        public const string Key_FailedToCancelDictation = "FailedToCancelDictation";
        public const string Key_FailedToSuspendDictation = "FailedToSuspendDictation";
        public const string Key_OpenDictationInPlayer = "OpenDictationInPlayer";
        /// <summary>
        /// These four keys name playback transport controls. Each yields its own name, for example
        /// Key_SeekToEnd yields "SeekToEnd".
        /// </summary>
        public const string Key_Ffwd = "Ffwd";
        public const string Key_Rewind = "Rewind";
        public const string Key_SeekToBegin = "SeekToBegin";
        public const string Key_SeekToEnd = "SeekToEnd";

        /// <summary>
        /// This is the only upload option key in the class. It is the caption for the
        /// delete-after-upload checkbox.
        /// </summary>
        public const string Key_Upload_DeleteAfterUpload_Checkbox = "Upload_DeleteAfterUpload_Checkbox";



        /// <summary>
        /// The five speaker-count options cover one, two, three, four to five, and six and more.
        /// They appear here in alphabetical order of their names, not by count. Declaration order
        /// has no effect at run time, so a picker must put them in order itself.
        /// </summary>
        public const string Key_TSNumberOfSpeakersOptionFourToFive = "TSNumberOfSpeakersOptionFourToFive";
        public const string Key_TSNumberOfSpeakersOptionOne = "TSNumberOfSpeakersOptionOne";
        public const string Key_TSNumberOfSpeakersOptionSixAndMore = "TSNumberOfSpeakersOptionSixAndMore";
        public const string Key_TSNumberOfSpeakersOptionThree = "TSNumberOfSpeakersOptionThree";
        public const string Key_TSNumberOfSpeakersOptionTwo = "TSNumberOfSpeakersOptionTwo";
        public const string Key_NumberOfSpeakers_Specify = "NumberOfSpeakers_Specify";
        public const string Key_NumberOfSpeakers_Title = "NumberOfSpeakers_Title";
        public const string Key_NumberOfSpeakers_WillBeSentToTS = "NumberOfSpeakers_WillBeSentToTS";
        public const string Key_DictationManagement_Title = "DictationManagement_Title";
        public const string Key_SendToTS_Button = "SendToTS_Button";
        public const string Key_FinishTranscriptionInstruction = "FinishTranscriptionInstruction";
        public const string Key_SuspendTranscriptionInstruction = "SuspendTranscriptionInstruction";
        /// <summary>
        /// This group mirrors the TS keys for SR. Key_FailedToSendDictationForSR and
        /// Key_DictationCannotBeSentForSR match the TS pair earlier, and Key_SendToSR_Button
        /// matches Key_SendToTS_Button.
        /// </summary>
        public const string Key_FailedToSendDictationForSR = "FailedToSendDictationForSR";
        public const string Key_DictationCannotBeSentForSR = "DictationCannotBeSentForSR";
        public const string Key_SRLanguage_Specify = "SRLanguage_Specify";
        public const string Key_SRLanguage_Title = "SRLanguage_Title";
        public const string Key_SRLanguage_WillBeSentToSR = "SRLanguage_WillBeSentToSR";
        public const string Key_SendToSR_Button = "SendToSR_Button";
        /// <summary>
        /// This is the only SR language option key shown. Any other language choices must get their
        /// text from somewhere outside this class.
        /// </summary>
        public const string Key_SRLanguageOptionUnknown = "SRLanguageOptionUnknown";

        public const string Key_SendToSR = "SendToSR";
        /// <summary>
        /// These are the title and text for the local-service-missing message. A separate pair,
        /// Key_LocalServiceEnableTitle and Key_LocalServiceEnableText, appears further down, and
        /// the two pairs are not interchangeable.
        /// </summary>
        public const string Key_LocalServiceMissingText = "LocalServiceMissingText";
        public const string Key_LocalServiceMissingTitle = "LocalServiceMissingTitle";

        public const string Key_InitializationFailed = "InitializationFailed";

        public const string Key_WhatAreYouLookingFor = "WhatAreYouLookingFor";

        /// <summary>
        /// The folder name keys continue elsewhere: Key_FolderMyDictations sits after the filters,
        /// and Key_FolderGeneric sits near the end.
        /// </summary>
        public const string Key_FolderArchived = "FolderArchived";
        public const string Key_FolderDeleted = "FolderDeleted";
        public const string Key_FolderFilters = "FolderFilters";
        public const string Key_FolderSuspended = "FolderSuspended";
        public const string Key_FolderIntray = "FolderIntray";

        public const string Key_SearchButton = "SearchButton";

        /// <summary>
        /// Key_FilterSuspended belongs with these filter keys but is declared further down, next to
        /// the worktype keys.
        /// </summary>
        public const string Key_FilterAssignedToMe = "FilterAssignedToMe";
        public const string Key_FilterFinished = "FilterFinished";
        public const string Key_FilterNotRead = "FilterNotRead";
        public const string Key_FilterPending = "FilterPending";
        public const string Key_MoreOptions = "MoreOptions";
        public const string Key_FolderMyDictations = "FolderMyDictations";

        /// <summary>
        /// These 15 search field keys include FilePath. Key_FieldAuthor is declared further down,
        /// on its own.
        /// </summary>
        public const string Key_FieldBarcode = "FieldBarcode";
        public const string Key_FieldCategory = "FieldCategory";
        public const string Key_FieldComment = "FieldComment";
        public const string Key_FieldCreated = "FieldCreated";
        public const string Key_FieldCustom1 = "FieldCustom1";
        public const string Key_FieldCustom2 = "FieldCustom2";
        public const string Key_FieldCustom3 = "FieldCustom3";
        public const string Key_FieldCustom4 = "FieldCustom4";
        public const string Key_FieldCustom5 = "FieldCustom5";
        public const string Key_FieldDepartment = "FieldDepartment";
        public const string Key_FieldFileName = "FieldFileName";
        public const string Key_FieldFilePath = "FieldFilePath";
        public const string Key_FieldKeyword = "FieldKeyword";
        public const string Key_FieldTitle = "FieldTitle";
        public const string Key_FieldWorkType = "FieldWorkType";


        /// <summary>
        /// Key_SearchDictations is separate from Key_SearchButton and Key_WhatAreYouLookingFor
        /// above. Each yields its own string.
        /// </summary>
        public const string Key_SearchDictations = "SearchDictations";

        /// <summary>
        /// The More_ prefix groups the items of the more-options menu. Key_More_SendToArchive and
        /// Key_More_Unarchive pair with Key_FailedToSendToArchive and Key_FailedToUnarchive further
        /// down.
        /// </summary>
        public const string Key_More_ChangeState = "More_ChangeState";
        public const string Key_More_DictationProperties = "More_DictationProperties";
        public const string Key_More_DownloadDictation = "More_DownloadDictation";
        public const string Key_More_SendToArchive = "More_SendToArchive";
        public const string Key_More_Unarchive = "More_Unarchive";

        /// <summary>
        /// These are the settings caption and two player option labels. Key_PlayerSettings and
        /// Key_FootControlSettings below are section headings.
        /// </summary>
        public const string Key_Settings = "Settings";
        public const string Key_AutoBackspace = "AutoBackspace";
        public const string Key_WindingSpeed = "WindingSpeed";

        public const string Key_PlayerSettings = "PlayerSettings";
        public const string Key_FootControlSettings = "FootControlSettings";

        /// <summary>
        /// This continues the column headers begun at Key_ColumnHeaderAuthor.
        /// Key_ColumnHeaderDedicatedTo has no matching Key_Field_ or Key_DictProp_ key.
        /// </summary>
        public const string Key_ColumnHeaderCategory = "ColumnHeaderCategory";
        public const string Key_ColumnHeaderComment = "ColumnHeaderComment";
        public const string Key_ColumnHeaderCreated = "ColumnHeaderCreated";
        public const string Key_ColumnHeaderCustom1 = "ColumnHeaderCustom1";
        public const string Key_ColumnHeaderCustom2 = "ColumnHeaderCustom2";
        public const string Key_ColumnHeaderCustom3 = "ColumnHeaderCustom3";
        public const string Key_ColumnHeaderCustom4 = "ColumnHeaderCustom4";
        public const string Key_ColumnHeaderCustom5 = "ColumnHeaderCustom5";
        public const string Key_ColumnHeaderDedicatedTo = "ColumnHeaderDedicatedTo";
        public const string Key_ColumnHeaderTitle = "ColumnHeaderTitle";

        /// <summary>
        /// These are the notification settings form keys. The two EmailNotificationTypeRadio keys
        /// caption alternative choices of one radio group: email only, or with the document
        /// attached.
        /// </summary>
        public const string Key_NotificationSettingsForm_BrowserNotificationHeader = "NotificationSettingsForm_BrowserNotificationHeader";
        public const string Key_NotificationSettingsForm_IsUnreadEnabledCheck = "NotificationSettingsForm_IsUnreadEnabledCheck";
        public const string Key_NotificationSettingsForm_ReminderAndCounterEnabledCheck = "NotificationSettingsForm_ReminderAndCounterEnabledCheck";
        public const string Key_NotificationSettingsForm_SoundNotificationEnabledCheck = "NotificationSettingsForm_SoundNotificationEnabledCheck";
        public const string Key_NotificationSettingsForm_Title = "NotificationSettingsForm_Title";
        public const string Key_NotificationSettingsForm_EmailNotificationEnabledCheck = "NotificationSettingsForm_EmailNotificationEnabledCheck";
        public const string Key_NotificationSettingsForm_EmailNotificationLabel = "NotificationSettingsForm_EmailNotificationLabel";
        public const string Key_NotificationSettingsForm_EmailNotificationTranscribedDocumentsLabel = "NotificationSettingsForm_EmailNotificationTranscribedDocumentsLabel";
        public const string Key_NotificationSettingsForm_EmailNotificationTypeRadio_EmailOnly = "NotificationSettingsForm_EmailNotificationTypeRadio_EmailOnly";
        public const string Key_NotificationSettingsForm_EmailNotificationTypeRadio_WithAttachedDocument = "NotificationSettingsForm_EmailNotificationTypeRadio_WithAttachedDocument";


        /// <summary>
        /// These are the captions, warning and failure text for the change-state dialog.
        /// Key_NewDicationState yields exactly "NewDicationState", and any resource entry has to
        /// match that spelling.
        /// </summary>
        public const string Key_FailedToChangeDictationState = "FailedToChangeDictationState";
        public const string Key_Attention = "Attention";
        public const string Key_ChangeDictationState = "ChangeDictationState";
        public const string Key_ChangeStateWarningText = "ChangeStateWarningText";
        public const string Key_NewDicationState = "NewDicationState";
        public const string Key_SetDictationPositionToZero = "SetDictationPositionToZero";

        /// <summary>
        /// There are 17 dictation state names, including Key_DictState_Unknown. Code that maps a
        /// state to its key can use Key_DictState_Unknown when no other key fits.
        /// </summary>
        public const string Key_DictState_AdaptationInProgress = "DictState_AdaptationInProgress";
        public const string Key_DictState_CorrectionInProgress = "DictState_CorrectionInProgress";
        public const string Key_DictState_CorrectionPending = "DictState_CorrectionPending";
        public const string Key_DictState_CorrectionSuspended = "DictState_CorrectionSuspended";
        public const string Key_DictState_QueuedForMivoRioSpeechRecognition = "DictState_QueuedForMivoRioSpeechRecognition";
        public const string Key_DictState_QueuedForTranscriptionService = "DictState_QueuedForTranscriptionService";
        public const string Key_DictState_RecordingInProgress = "DictState_RecordingInProgress";
        public const string Key_DictState_RecordingSuspended = "DictState_RecordingSuspended";
        public const string Key_DictState_MivoRioSpeechRecognitionInProgress = "DictState_MivoRioSpeechRecognitionInProgress";
        public const string Key_DictState_TranscriptionFinished = "DictState_TranscriptionFinished";
        public const string Key_DictState_TranscriptionInProgress = "DictState_TranscriptionInProgress";
        public const string Key_DictState_TranscriptionPending = "DictState_TranscriptionPending";
        public const string Key_DictState_TranscriptionRejected = "DictState_TranscriptionRejected";
        public const string Key_DictState_TranscriptionServiceInProgress = "DictState_TranscriptionServiceInProgress";
        public const string Key_DictState_TranscriptionSuspended = "DictState_TranscriptionSuspended";
        public const string Key_DictState_Unknown = "DictState_Unknown";
        public const string Key_DictState_WaitingForAdaptation = "DictState_WaitingForAdaptation";

        /// <summary>
        /// These 16 property labels match the 15 search field keys, with two differences. They add
        /// Author and Priority, and they have no FilePath. For example, Key_DictProp_Priority
        /// exists, but there is no Key_FieldPriority.
        /// </summary>
        public const string Key_DictProp_Author = "DictProp_Author";
        public const string Key_DictProp_Barcode = "DictProp_Barcode";
        public const string Key_DictProp_Category = "DictProp_Category";
        public const string Key_DictProp_Comment = "DictProp_Comment";
        public const string Key_DictProp_Created = "DictProp_Created";
        public const string Key_DictProp_Custom1 = "DictProp_Custom1";
        public const string Key_DictProp_Custom2 = "DictProp_Custom2";
        public const string Key_DictProp_Custom3 = "DictProp_Custom3";
        public const string Key_DictProp_Custom4 = "DictProp_Custom4";
        public const string Key_DictProp_Custom5 = "DictProp_Custom5";
        public const string Key_DictProp_Department = "DictProp_Department";
        public const string Key_DictProp_FileName = "DictProp_FileName";
        public const string Key_DictProp_Keyword = "DictProp_Keyword";
        public const string Key_DictProp_Priority = "DictProp_Priority";
        public const string Key_DictProp_Title = "DictProp_Title";
        public const string Key_DictProp_WorkType = "DictProp_WorkType";

        /// <summary>
        /// Key_Properties is the properties dialog caption. Key_FailedToChangeDictationProperties
        /// is its failure message.
        /// </summary>
        public const string Key_FailedToChangeDictationProperties = "FailedToChangeDictationProperties";
        public const string Key_Properties = "Properties";


        /// <summary>
        /// Key_FilterSuspended completes the filter keys above. The five worktype names follow, and
        /// Key_WorktypeReport sits just after a blank line.
        /// </summary>
        public const string Key_FilterSuspended = "FilterSuspended";
        public const string Key_WorktypeAbstract = "WorktypeAbstract";
        public const string Key_WorktypeLetter = "WorktypeLetter";
        public const string Key_WorktypeNote = "WorktypeNote";
        public const string Key_WorktypeProtocol = "WorktypeProtocol";

        public const string Key_WorktypeReport = "WorktypeReport";

        /// <summary>
        /// These are the failure messages for the archive and unarchive actions named by
        /// Key_More_SendToArchive and Key_More_Unarchive.
        /// </summary>
        public const string Key_FailedToSendToArchive = "FailedToSendToArchive";
        public const string Key_FailedToUnarchive = "FailedToUnarchive";

        /// <summary>
        /// Key_OpenInPlayer and Key_OpenDictationInPlayer are different keys, despite the similar
        /// captions.
        /// </summary>
        public const string Key_OpenInPlayer = "OpenInPlayer";
        public const string Key_Preview = "Preview";

        /// <summary>
        /// This pair yields "LocalServiceEnableTitle" and "LocalServiceEnableText". Key_ClickHere
        /// is a separate caption, so a link in this message takes its text from that key.
        /// </summary>
        public const string Key_LocalServiceEnableText = "LocalServiceEnableText";
        public const string Key_LocalServiceEnableTitle = "LocalServiceEnableTitle";
        public const string Key_ClickHere = "ClickHere";

        /// <summary>
        /// These three keys make up the already-installed notice: a heading, an explanation and a
        /// note.
        /// </summary>
        public const string Key_AlreadyInstalled = "AlreadyInstalled";
        public const string Key_AlreadyInstalledExplanation = "AlreadyInstalledExplanation";
        public const string Key_AlreadyInstalledNote = "AlreadyInstalledNote";

        /// <summary>
        /// This is a heading and explanation pair, with Key_AutomaticUpload as a standalone caption
        /// after it.
        /// </summary>
        public const string Key_InstallAutomaticUploads = "InstallAutomaticUploads";
        public const string Key_InstallAutomaticUploadsExplanation = "InstallAutomaticUploadsExplanation";

        public const string Key_AutomaticUpload = "AutomaticUpload";

        /// <summary>
        /// These are three folder error texts, one each for Blacklist, FolderVariable and
        /// InvalidURI. Their suffixes are kept exactly in the values, for example
        /// "FolderErrorText_InvalidURI".
        /// </summary>
        public const string Key_FolderErrorText_Blacklist = "FolderErrorText_Blacklist";
        public const string Key_FolderErrorText_FolderVariable = "FolderErrorText_FolderVariable";
        public const string Key_FolderErrorText_InvalidURI = "FolderErrorText_InvalidURI";

        public const string Key_FieldAuthor = "FieldAuthor";

        /// <summary>
        /// Key_SpeechServiceAuthenticationFailed is separate from the login error keys below. It
        /// yields "SpeechServiceAuthenticationFailed".
        /// </summary>
        public const string Key_SpeechServiceAuthenticationFailed = "SpeechServiceAuthenticationFailed";

        /// <summary>
        /// Key_FailedToLoadFolderList pairs with Key_FailedToLoadDictationList near the top.
        /// </summary>
        public const string Key_FailedToLoadFolderList = "FailedToLoadFolderList";

        /// <summary>
        /// The LoginError_ keys are spread over three blocks, which also hold
        /// Key_LoginError_PleaseContact, Key_LoginError_PleaseTryAgain, Key_LoginError_HtmlTitle
        /// and Key_LoginError_403. The digits in Key_LoginError_401Title and Key_LoginError_403 are
        /// part of the string values.
        /// </summary>
        public const string Key_LoginError_UserNotFoundInSEERoot = "LoginError_UserNotFoundInSEERoot";
        public const string Key_LoginError_UserRoleNotFound = "LoginError_UserRoleNotFound";
        public const string Key_LoginError_LicenseRequestFailed = "LoginError_LicenseRequestFailed";
        public const string Key_LoginError_401Title = "LoginError_401Title";

        /// <summary>
        /// Key_ColumnHeaderFilePath is the last column header. It matches Key_FieldFilePath, which
        /// has no Key_DictProp_ counterpart.
        /// </summary>
        public const string Key_SupportPageDefaultText = "SupportPageDefaultText";
        public const string Key_ColumnHeaderFilePath = "ColumnHeaderFilePath";

        public const string Key_LoginError_PleaseContact = "LoginError_PleaseContact";
        public const string Key_LoginError_PleaseTryAgain = "LoginError_PleaseTryAgain";

        public const string Key_LoginError_UserSettingsFileReadError = "LoginError_UserSettingsFileReadError";
        public const string Key_LoginError_HtmlTitle = "LoginError_HtmlTitle";
        public const string Key_LoginError_403 = "LoginError_403";

        /// <summary>
        /// The two _DictationEncrypted keys extend Key_DictationCannotBeSentForSR and
        /// Key_DictationCannotBeSentForTS. They let the encrypted case show its own message instead
        /// of the general one.
        /// </summary>
        public const string Key_EncryptedFile = "EncryptedFile";
        public const string Key_DictationCannotBeSentForSR_DictationEncrypted = "DictationCannotBeSentForSR_DictationEncrypted";
        public const string Key_DictationCannotBeSentForTS_DictationEncrypted = "DictationCannotBeSentForTS_DictationEncrypted";
        public const string Key_FileNameError = "FileNameError";
        /// <summary>
        /// These keys belong to recovering an in-progress recording. Key_Append, Key_Insert and
        /// Key_Overwrite caption the three ways to continue, next to Key_StartNewRecording.
        /// </summary>
        public const string Key_InprogressDictationAlreadyExists = "InprogressDictationAlreadyExists";
        public const string Key_StartNewRecording = "StartNewRecording";
        public const string Key_DictationRecovery = "DictationRecovery";
        public const string Key_Append = "Append";
        public const string Key_Insert = "Insert";
        public const string Key_Overwrite = "Overwrite";
        /// <summary>
        /// These are the save, rename and discard captions. Key_NewFileName and
        /// Key_ProvideNewDictationFileName label the rename prompt.
        /// </summary>
        public const string Key_SaveAsDraft = "SaveAsDraft";
        public const string Key_ChangeFileName = "ChangeFileName";
        public const string Key_DiscardChanges = "DiscardChanges";
        public const string Key_NewFileName = "NewFileName";
        public const string Key_ProvideNewDictationFileName = "ProvideNewDictationFileName";
        public const string Key_Save = "Save";
        public const string Key_FolderGeneric = "FolderGeneric";
        /// <summary>
        /// These archive scope options cover the last two days, the last week, all, and subfolders.
        /// The digit in "ArchiveLast2Days" is part of the key.
        /// </summary>
        public const string Key_ArchiveLast2Days = "ArchiveLast2Days";
        public const string Key_ArchiveLastWeek = "ArchiveLastWeek";
        public const string Key_ArchiveAll = "ArchiveAll";
        public const string Key_ArchiveSubfolders = "ArchiveSubfolders";
    }

    #endregion String resource keys
}
