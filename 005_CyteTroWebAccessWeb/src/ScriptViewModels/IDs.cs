/*
 * Collects string constants used as page element IDs, so code can name an element by a constant
 * instead of repeating a literal. Values come in two forms: nameof, whose value is the constant's
 * own name and changes with any rename, and literal strings, which stay fixed on a rename and may
 * differ from the name in case or wording. Being const, each value is copied at compile time into
 * every assembly that uses it, so a changed value reaches those assemblies only once they are
 * rebuilt.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class IDs
    {
        /// <summary>
        /// A literal whose value happens to equal its camelCase name; renaming the constant leaves
        /// the ID unchanged.
        /// </summary>
        public const string reminderSound = "reminderSound";

        /// <summary>
        /// nameof makes each value the identifier's own text, here "Preloader", so renaming one of
        /// these constants also changes the ID it produces.
        /// </summary>
        public const string Preloader = nameof(Preloader);
        public const string ProgressContainer = nameof(ProgressContainer);
        public const string ProgressState = nameof(ProgressState);
        public const string RotatingError = nameof(RotatingError);
        public const string RotatingProgress = nameof(RotatingProgress);
        public const string ErrorContainer = nameof(ErrorContainer);
        public const string ErrorTitle = nameof(ErrorTitle);
        public const string ErrorContent = nameof(ErrorContent);

        /// <summary>
        /// Literal values start lowercase while the names start uppercase, so the value is
        /// "downloadPanelSubmenu", not the constant's name.
        /// </summary>
        public const string DownloadPanelSubmenu = "downloadPanelSubmenu";
        public const string MoreSubmenu = "moreSubmenu";

        /// <summary>
        /// Every toolbar ID in this group uses nameof, so each value is its snake-case name, such
        /// as "toolbar_refresh_button".
        /// </summary>
        public const string toolbar_refresh_button = nameof(toolbar_refresh_button);
        public const string toolbar_delete_button = nameof(toolbar_delete_button);
        public const string toolbar_more_button = nameof(toolbar_more_button);
        public const string toolbar_sendforsr_button = nameof(toolbar_sendforsr_button);
        public const string toolbar_openplayer_button = nameof(toolbar_openplayer_button);
        public const string toolbar_download_button = nameof(toolbar_download_button);
        public const string toolbar_prioritize_button = nameof(toolbar_prioritize_button);
        public const string toolbar_sendforts_button = nameof(toolbar_sendforts_button);
        public const string toolbar_recallfromslservice_button = nameof(toolbar_recallfromslservice_button);
        public const string toolbar_upload_button = nameof(toolbar_upload_button);
        public const string toolbar_reminder_button = nameof(toolbar_reminder_button);
        public const string toolbar_settings_button = nameof(toolbar_settings_button);
        public const string toolbar_help_button = nameof(toolbar_help_button);
        public const string toolbar_recorder_button = nameof(toolbar_recorder_button);

        /// <summary>
        /// Uses nameof and keeps the uppercase "WorklistArea", unlike the lowercase-first literals
        /// that follow it.
        /// </summary>
        public const string WorklistArea = nameof(WorklistArea);
        /// <summary>
        /// Search the markup for "dictationList"; the constant name differs from the value in its
        /// first letter.
        /// </summary>
        public const string DictationList = "dictationList";
        public const string TransparentOverlay = "transparentOverlay";
        public const string PlayerOverlay = "playerOverlay";
        public const string PlayerOverlaySubmenus = "playerOverlaySubmenus";

        /// <summary>
        /// A literal identical to the string nameof would give, but fixed even if the constant is
        /// renamed.
        /// </summary>
        public const string ToolbarContainer = "ToolbarContainer";
        /// <summary>
        /// The value "lnkLogout" has a prefix the name lacks, so trace the element by the value
        /// rather than the constant's name.
        /// </summary>
        public const string Logout = "lnkLogout";
        public const string ColumnHeadersContainer = nameof(ColumnHeadersContainer);

        /// <summary>
        /// Folder panel IDs are lowercase-first literals, for example "folderList" for FolderList.
        /// </summary>
        public const string FolderPanel = "folderPanel";
        public const string FolderList = "folderList";
        public const string FolderInfo = "folderInfo";
        public const string FolderTitle = "folderTitle";

        /// <summary>
        /// Value "folderView", kept apart from the folder panel group above.
        /// </summary>
        public const string FolderView = "folderView";

        /// <summary>
        /// Search panel IDs follow the same lowercase-first literal form, such as "searchInput".
        /// </summary>
        public const string SearchPanel = "searchPanel";
        public const string SearchInput = "searchInput";
        public const string SearchButton = "searchButton";
        public const string SearchSubmenu = "searchSubmenu";

        /// <summary>
        /// Further search IDs in the same form; "searchField" and "searchInput" are distinct
        /// values.
        /// </summary>
        public const string SearchField = "searchField";
        public const string SearchHint = "searchHint";
        public const string SearchIcon = "searchIcon";
        public const string SearchContainer = "searchContainer";

        /// <summary>
        /// Value "searchDatepicker", with a lowercase p that matches the name's casing.
        /// </summary>
        public const string SearchDatepicker = "searchDatepicker";

        /// <summary>
        /// A second toolbar group, also via nameof; toolbar_record_mode_button separates words with
        /// underscores, whereas toolbar_saveasdraft_button does not.
        /// </summary>
        public const string toolbar_close_button = nameof(toolbar_close_button);
        public const string toolbar_finish_button = nameof(toolbar_finish_button);
        public const string toolbar_suspend_button = nameof(toolbar_suspend_button);
        public const string toolbar_saveasdraft_button = nameof(toolbar_saveasdraft_button);
        public const string toolbar_properties_button = nameof(toolbar_properties_button);
        public const string toolbar_volume_button = nameof(toolbar_volume_button);
        public const string toolbar_playbackrate_button = nameof(toolbar_playbackrate_button);
        public const string toolbar_notification_button = nameof(toolbar_notification_button);
        public const string toolbar_record_mode_button = nameof(toolbar_record_mode_button);

        /// <summary>
        /// Player close options submenu element ID.
        /// </summary>
        public const string PlayerCloseSubmenu = nameof(PlayerCloseSubmenu);
        /// <summary>
        /// Play mode and type combination submenu element ID.
        /// </summary>
        public const string RecordModeSubmenu = nameof(RecordModeSubmenu);
        /// <summary>
        /// Record button (for voice write) element ID.
        /// </summary>
        public const string RecordPauseButton = nameof(RecordPauseButton);

        /// <summary>
        /// Player layout IDs are literals spelled exactly as their names, so both keep the same
        /// text only while no rename happens.
        /// </summary>
        public const string PlayerContainer = "PlayerContainer";
        public const string PlayerArea = "PlayerArea";
        public const string PlayerCenter = "PlayerCenter";
        public const string PlayerLeft = "PlayerLeft";
        public const string PlayerRight = "PlayerRight";

        /// <summary>
        /// Player transport button IDs, each a literal equal to its name, such as
        /// "PlayerStopButton".
        /// </summary>
        public const string PlayerRecordButton = "PlayerRecordButton";
        public const string PlayerSeekToBeginButton = "PlayerSeekToBeginButton";
        public const string PlayerSeekToEndButton = "PlayerSeekToEndButton";
        public const string PlayerStopButton = "PlayerStopButton";
        public const string PlayerFfwdButton = "PlayerFfwdButton";
        public const string PlayerRewindButton = "PlayerRewindButton";

        /// <summary>
        /// PlayerBuffer and PlayerBuffers differ only by the trailing s, so a typo between them
        /// still names a valid ID.
        /// </summary>
        public const string PlayerPosition = "PlayerPosition";
        public const string PlayerPositionMark = "PlayerPositionMark";
        public const string PlayerPlayed = "PlayerPlayed";
        public const string PlayerBuffer = "PlayerBuffer";
        public const string PlayerBuffers = "PlayerBuffers";

        /// <summary>
        /// Progress display IDs, again literals equal to their names.
        /// </summary>
        public const string PlayerProgressContainer = "PlayerProgressContainer";
        public const string PlayerProgress = "PlayerProgress";
        public const string PlayerRemaining = "PlayerRemaining";

        /// <summary>
        /// Play, mute and volume control IDs as fixed literals.
        /// </summary>
        public const string PlayerPlayPauseButton = "PlayerPlayPauseButton";
        public const string PlayerMuteButton = "PlayerMuteButton";
        public const string PlayerVolume = "PlayerVolume";

        /// <summary>
        /// nameof sits among literals here; all give name-shaped values, but only the nameof ones
        /// follow a rename.
        /// </summary>
        public const string PlayerVolumeSubmenu = nameof(PlayerVolumeSubmenu);
        public const string PlayerRate = "PlayerRate";
        public const string PlayerRateSubmenu = nameof(PlayerRateSubmenu);
        public const string PlayerSettingsSubmenu = nameof(PlayerSettingsSubmenu);

        /// <summary>
        /// Value "PlayerSubmenu", distinct from the more specific player submenu IDs above it.
        /// </summary>
        public const string PlayerSubmenu = "PlayerSubmenu";

        /// <summary>
        /// nameof values keep the name's casing, so the value is "AutobackspaceRate" with a
        /// lowercase b.
        /// </summary>
        public const string AutobackspaceRate = nameof(AutobackspaceRate);
        public const string WindingSpeedRate = nameof(WindingSpeedRate);
        /// <summary>
        /// Tooltip IDs are literals; PlayerVolumeTooltip, for example, is PlayerVolume with
        /// "Tooltip" appended.
        /// </summary>
        public const string PlayerToolbar = "PlayerToolbar";
        public const string PlayerVolumeTooltip = "PlayerVolumeTooltip";
        public const string PlayerRateTooltip = "PlayerRateTooltip";
        public const string AutobackspaceRateTooltip = "AutobackspaceRateTooltip";
        public const string WindingSpeedRateTooltip = "WindingSpeedRateTooltip";
        public const string PlayerSettingsTooltip = "PlayerSettingsTooltip";

        /// <summary>
        /// Two literals equal to their names, "FootControl" and "Negative".
        /// </summary>
        public const string FootControl = "FootControl";
        public const string Negative = "Negative";

        /// <summary>
        /// The value "btnBrowse" differs from the constant name ButtonBrowse, so search for the
        /// value when tracing the element.
        /// </summary>
        public const string ButtonBrowse = "btnBrowse";
        public const string FilesToUpload = "filesToUpload";
        public const string FilesToUploadHeader = "filesToUploadHeader";
        public const string UploadAuthorCombobox = "UploadAuthorCombobox";
        public const string AttachmentToUpload = "attachmentToUpload";
        public const string AttachmentContainer = "attachmentContainer";
        public const string BrowseContainer = "browseContainer";
        /// <summary>
        /// The only nameof constant in this upload group; the rest are fixed literals.
        /// </summary>
        public const string DeleteFilesAfterUpload = nameof(DeleteFilesAfterUpload);
        /// <summary>
        /// Literal identical to its name, "LocalServiceMissingForm".
        /// </summary>
        public const string LocalServiceMissingForm = "LocalServiceMissingForm";

        /// <summary>
        /// Fifteen sort-direction literals, each equal to its name; Custom1 to Custom5 differ only
        /// in the trailing digit.
        /// </summary>
        public const string SortDir_State = "SortDir_State";
        public const string SortDir_SoundLength = "SortDir_SoundLength";
        public const string SortDir_WorkType = "SortDir_WorkType";
        public const string SortDir_Created = "SortDir_Created";
        public const string SortDir_Author = "SortDir_Author";
        public const string SortDir_Name = "SortDir_Name";
        public const string SortDir_FilePath = "SortDir_FilePath";
        public const string SortDir_Title = "SortDir_Title";
        public const string SortDir_Category = "SortDir_Category";
        public const string SortDir_Comment = "SortDir_Comment";
        public const string SortDir_Custom1 = "SortDir_Custom1";
        public const string SortDir_Custom2 = "SortDir_Custom2";
        public const string SortDir_Custom3 = "SortDir_Custom3";
        public const string SortDir_Custom4 = "SortDir_Custom4";
        public const string SortDir_Custom5 = "SortDir_Custom5";
        /// <summary>
        /// Lowercase-first like "downloadPanelSubmenu", whereas submenus such as
        /// PlayerVolumeSubmenu keep uppercase, so submenu IDs are not cased uniformly.
        /// </summary>
        public const string SortPanelSubmenu = "sortPanelSubmenu";
        /// <summary>
        /// Four sort options via nameof, each value equal to its name.
        /// </summary>
        public const string SortByPriority = nameof(SortByPriority);
        public const string SortByPending = nameof(SortByPending);
        public const string SortByInProgress = nameof(SortByInProgress);
        public const string SortByFinished = nameof(SortByFinished);

        /// <summary>
        /// Page navigation IDs are lowercase-first literals, such as "pageNavigationNext".
        /// </summary>
        public const string PageNavigationContainer = "pageNavigationContainer";
        public const string PageNavigationNavigator = "pageNavigationNavigator";
        public const string PageNavigationPrevious = "pageNavigationPrevious";
        public const string PageNavigationNext = "pageNavigationNext";
        public const string PageNavigationItem = "pageNavigationItem";

        /// <summary>
        /// Number of speakers combobox element ID.
        /// </summary>
        public const string cmbNumberOfSpeakers = nameof(cmbNumberOfSpeakers);

        /// <summary>
        /// Settings dialog - is unread checkbox element ID.
        /// </summary>
        public const string NotificationSetting_IsUnreadEnabled = "isUnreadEnabled";
        /// <summary>
        /// Settings dialog - counter checkbox element ID.
        /// </summary>
        public const string NotificationSetting_ReminderAndCounterEnabled = "reminderAndCounterEnabled";
        /// <summary>
        /// Settings dialog - sound notification checkbox element ID.
        /// </summary>
        public const string NotificationSetting_SoundNotificationEnabled = "soundNotificationEnabled";
        /// <summary>
        /// Settings dialog - email notification checkbox element ID.
        /// </summary>
        public const string NotificationSetting_EmailNotificationEnabled = "emailNotificationEnabled";
        /// <summary>
        /// Settings dialog - email notification type email only radiobutton element ID.
        /// </summary>
        public const string NotificationSetting_EmailNotificationTypeRadio_EmailOnly = "emailNotificationTypeRadio_EmailOnly";
        /// <summary>
        /// Settings dialog - email notification type attached file radiobutton element ID.
        /// </summary>
        public const string NotificationSetting_EmailNotificationTypeRadio_WithAttachedDocument = "emailNotificationTypeRadio_WithAttachedDocument";
        /// <summary>
        /// Change state dialog - input element ID.
        /// </summary>
        public const string ChangeState_Input = "changeStateInput";
        /// <summary>
        /// Change state dialog - states radiobuttons element ID.
        /// </summary>
        public const string ChangeState_RadioButtons = "changeStateRadioButtons";
        /// <summary>
        /// Change properties dialog - input element ID.
        /// </summary>
        public const string ChangeProperties_Input = "changePropertiesInput";
    }
}
