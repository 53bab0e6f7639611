/*
 * Loads a user's group, system and user settings from a root directory and turns them into the
 * per-session data the web front end needs. Initialize must run first: it builds the group
 * settings manager, derives system settings from that manager's default settings file, loads the
 * user's settings file against them and extracts the user's system variables, keeping each in a
 * field. GetSettingsForSession then reads those fields to pick the web role, collect role-specific
 * folders, check each folder's availability in parallel and copy audio and speech options. Setup
 * and role failures surface as login exceptions, while most later per-setting failures are
 * swallowed and leave defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.GroupSettings;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Shared;
using CyteTro.WebAccess.Web.Exceptions;
using CyteTro.WebAccess.Web.Helpers;
using CyteTro.WebAccess.Web.Managers.FolderAvailability;
using CyteTro.WebAccess.Web.Models;
using CyteTro.Web.Common.Helpers;
using Zentevik.GALNENIA.SpeechExec;

namespace CyteTro.WebAccess.Web.InfoProvider
{
	
	public class UserAndGroupSettingRetriever
	{
		private GroupSettingsManager _GroupSettingsManager;

		private UserSettings _UserSettings;

		/// <summary>
		/// Filled from the Enterprise_System_Variables setting during Initialize and handed to
		/// every FolderAvailabilityChecker in GetSettingsForSession.
		/// </summary>
		private SystemVariable[] _SystemVariables;

		private bool _IsInitialized;

		private string _SEERootDir;

		private string _UserName;

		/// <summary>
		/// The role requested at login; it is passed to the settings objects and later mapped to
		/// the web role.
		/// </summary>
		private enWorklistUserRoleEnum _PreferredSEEBasedRole;

		public bool IsInitialized
		{
			get
			{
				return _IsInitialized;
			}
		}

		
		

		public UserAndGroupSettingRetriever()
		{
		}

		

		/// <summary>
		/// Steps run in dependency order: system settings need the group manager's default settings
		/// file, user settings need those system settings, and the system-variable value is read
		/// from the user settings. _IsInitialized is set only after every step succeeds.
		/// </summary>
		public void Initialize(string seeRootDir, string userName, enWorklistUserRoleEnum role)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "Initialize");
			try
			{
				_SEERootDir = seeRootDir;
				_UserName = userName;
				_PreferredSEEBasedRole = role;
				_GroupSettingsManager = InitGroupSettingsManagerForUser(seeRootDir, userName, role);
				Trace.LogDebug("GroupSettingsManager initialized successfully!");
				SysSettings systemSettings = InitSystemSettingsForGroup(_GroupSettingsManager);
				Trace.LogDebug("SystemSettings initialized successfully!");
				_UserSettings = InitUserSettings(seeRootDir, userName, role, systemSettings);
				Trace.LogDebug("UserSettings initialized successfully!");
				string strSystemVarSettingItem = _UserSettings.getItem(SettingIDs.Enterprise_System_Variables, (int)role).Value;
				_SystemVariables = DirectoryHelper.GetSystemVariablesForUserFromSettingValue(userName, strSystemVarSettingItem);
				Trace.LogDebug("SystemVariables acquired successfully!");
				_IsInitialized = true;
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
				
				// LoginException instances pass through unchanged; anything else is wrapped as
				// LoginUserNotFoundInSEERootException naming the root, user and role.
				if (ex is LoginException) throw ex;

				throw new LoginUserNotFoundInSEERootException("SEERoot: " + seeRootDir + ", User:" + userName + ", Role:" + role.ToString(), ex);
			}
		}

		
		

		
		
		
		
		
		
		
		
		
		/// <summary>
		/// Requires Initialize; without it _GroupSettingsManager is null, and the resulting
		/// exception is caught below and reported as LoginUserRoleNotFoundException. Only role
		/// resolution can fail this call; folder and option failures leave their values at
		/// defaults.
		/// </summary>
		public UserSettingForSession GetSettingsForSession()
		{
			string currentLanguage;
			Trace.LogEnter("UserAndGroupSettingRetriever", "GetSettingsForSession");
			UserSettingForSession userSettingForSession = new UserSettingForSession();
			try
			{
				// In both branches the role is accepted only when User_RolesCreated parses as
				// true; a false or unreadable value, or a role other than Author or Typist, ends
				// in LoginUserRoleNotFoundException, which the catch wraps once more with the
				// first as inner exception.
				if (_GroupSettingsManager.IsADSynchronizationEnabled)
				{
					if (ChekIfInitializedUserSettingsContainsPreferredRoleSettings(_UserSettings))
					{
						userSettingForSession.Role = GetWebAccessRoleFromSEERole(_PreferredSEEBasedRole);
					}
					else
					{
						throw new LoginUserRoleNotFoundException("User: " + _UserName + ", Role: " + _PreferredSEEBasedRole.ToString(), null);
					}
				}
				else if (ChekIfInitializedUserSettingsContainsPreferredRoleSettings(_UserSettings))
				{
					userSettingForSession.Role = GetWebAccessRoleFromSEERole(_PreferredSEEBasedRole);
				}
				else
				{
					throw new LoginUserRoleNotFoundException("User: " + _UserName + ", Role: " + _PreferredSEEBasedRole.ToString(), null);
				}
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
				throw new LoginUserRoleNotFoundException("User: " + _UserName + ", Role: " + _PreferredSEEBasedRole.ToString(), ex);
			}
			// Errors while collecting folders or checking availability are only logged, so the
			// session is still returned with whatever folders were added before the failure.
			try
			{
				// Authors get the author folder types. Transcriptionists get the transcription
				// folder types. Both get generic
				// folders.
				if (userSettingForSession.Role == CyteTro.Service.Web.Common.Types.UserRole.Author)
				{
					
					// GetUserFoldersByType returns an empty array when its own lookup fails, so
					// one bad folder type does not stop the later ones.
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.AUTH_FINISH_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.AUTH_SUSPENDED_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.AUTH_ARCHIVE_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.GENERIC_FOLDER));
				}
				else
				{
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.TRAN_PENDING_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.TRAN_SUSPENDED_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.TRAN_ARCHIVE_FOLDER));
					
					userSettingForSession.AddFoldersWithResolvedPathToUserFolders(GetUserFoldersByType(_UserSettings, FolderType.GENERIC_FOLDER));
				}
				
				// Read once before the parallel loop, so every availability check uses the same
				// language value.
				currentLanguage = LanguageHelper.GetAndMapCookieLang();
				// Each check runs concurrently and writes only to its own entry's
				// FolderAvailabilityResult; Parallel.ForEach waits for all of them, and any thrown
				// check surfaces as an AggregateException caught below.
				System.Threading.Tasks.Parallel.ForEach(userSettingForSession.UserFolders, delegate (KeyValuePair<string, UserFolderWithAdditionalInfo> userfolder)
				{
					userfolder.Value.FolderAvailabilityResult = new FolderAvailabilityChecker(userfolder.Value.FolderItem.Path, _SystemVariables, currentLanguage).CheckFolderAvailability();
				});
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
			}
			
			// Auto-backspace options apply only to transcriptionists; each read has its own try,
			// so a missing or unparsable value leaves just that property at its default.
			if (userSettingForSession.Role == CyteTro.Service.Web.Common.Types.UserRole.Transcriptionist)
			{
				try
				{
					userSettingForSession.AutoBackspaceEnabled = bool.Parse(_UserSettings.getItem(SettingIDs.Audio_AutoBackspaceEnabled).Value);
				}
				catch
				{
				}
				try
				{
					userSettingForSession.AutoBackspaceValue = int.Parse(_UserSettings.getItem(SettingIDs.Audio_AutoBackspaceSeconds).Value);
				}
				catch
				{
				}
			}
			try
			{
				userSettingForSession.WindingSpeed = int.Parse(_UserSettings.getItem(SettingIDs.Audio_WindingSpeed).Value);
			}
			catch
			{
			}
			// These six reads share one try: if the SpeechServiceUrl item is missing, the
			// exception also skips the transcription, multi-speaker, recognition and language
			// settings, while IsSpeechServiceEnabled keeps its parsed value.
			try
			{
				userSettingForSession.IsSpeechServiceEnabled = bool.Parse(_UserSettings.getItem(SettingIDs.Enterprise_IsSpeechServiceEnabled).Value);
				userSettingForSession.SpeechServiceURL = _UserSettings.getItem(SettingIDs.Enterprise_SpeechServiceUrl).Value;
				userSettingForSession.IsTranscriptionServiceEnabled = bool.Parse(_UserSettings.getItem(SettingIDs.Enterprise_IsSpeechServiceTSEnabled).Value);
				userSettingForSession.IsTranscriptionServiceMultiSpeakerEnabled = bool.Parse(_UserSettings.getItem(SettingIDs.Enterprise_IsSpeechServiceMultiSpeakerTSEnabled).Value);
				userSettingForSession.IsSpeechRecognitionEnabled = bool.Parse(_UserSettings.getItem(SettingIDs.Enterprise_IsSpeechServiceSREnabled).Value);
				// A value such as "de-DE;en-US" gives two entries; an empty value gives a single
				// empty string.
				userSettingForSession.AllowedSRLanguages = (from x in _UserSettings.getItem(SettingIDs.Enterprise_SpeechServiceAllowedSRLanguageCodes).Value.Split(';')
															select x).ToList();
			}
			catch
			{
			}
			if (userSettingForSession.Role == CyteTro.Service.Web.Common.Types.UserRole.Transcriptionist)
			{
				try
				{
					userSettingForSession.MoveDictationsToArchiveWhenFinishTranscription = bool.Parse(_UserSettings.getItem(SettingIDs.Dict_ArchiveWhenFinishedTrans).Value);
				}
				catch
				{
				}
			}
			return userSettingForSession;
		}

		

		
		

		/// <summary>
		/// Any role other than Author or Typist throws, which GetSettingsForSession turns into
		/// LoginUserRoleNotFoundException.
		/// </summary>
		private CyteTro.Service.Web.Common.Types.UserRole GetWebAccessRoleFromSEERole(enWorklistUserRoleEnum seeRole)
		{
			switch (seeRole)
			{
			case enWorklistUserRoleEnum.Author:
				return CyteTro.Service.Web.Common.Types.UserRole.Author;
			case enWorklistUserRoleEnum.Typist:
				return CyteTro.Service.Web.Common.Types.UserRole.Transcriptionist;
			default:
				throw new Exception("Not supported user role!");
			}
		}

		
		

		
		
		
		
		
		
		
		
		/// <summary>
		/// Returns false instead of throwing when the setting is missing or its value is not "True"
		/// or "False" (bool.Parse ignores case and surrounding whitespace).
		/// </summary>
		private bool ChekIfInitializedUserSettingsContainsPreferredRoleSettings(UserSettings userSettings)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "ChekIfInitializedUserSettingsContainsPreferredRoleSettings");
			try
			{
				return bool.Parse(userSettings.getItem(SettingIDs.User_RolesCreated).Value);
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
			}
			return false;
		}

		
		
		

		
		
		
		
		
		/// <summary>
		/// Excludes the two fixed folder IDs and maps the rest through CreateWebAccessFolderItem.
		/// The query is lazy, so mapping exceptions are raised inside AddRange; they are logged at
		/// debug level and the list is returned as it stands.
		/// </summary>
		private WebAccessFolderItem[] GetUserFoldersByType(UserSettings userSettings, FolderType folderType)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "GetUserFoldersByType");
			List<WebAccessFolderItem> folders = new List<WebAccessFolderItem>();
			try
			{
				IEnumerable<WebAccessFolderItem> folderItems = from fi in userSettings.getFolderItems(folderType)
					where !new string[2]
					{
						"adaptationfoldidauth23zt5fzu3gpo",
						"adaptationfoldidtran8fgh4j75sh16"
					}.Contains(fi.ID)
					select CreateWebAccessFolderItem(fi);
				folders.AddRange(folderItems);
			}
			catch (Exception ex)
			{
				
				
				Trace.LogDebug(ex);
			}
			return folders.ToArray();
		}

		
		

		
		
		/// <summary>
		/// Translates the settings' four-letter folder type IDs into web folder types; both archive
		/// IDs map to Archive, and any other ID throws NotSupportedException.
		/// </summary>
		private WebAccessFolderItem CreateWebAccessFolderItem(FolderItem folderItem)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "CreateWebAccessFolderItem");

      WebAccessFolderType type;
			switch (folderItem.Type.ID)
			{
			case "AFIN":
				type = WebAccessFolderType.Finished;
				break;
			case "TPEN":
				type = WebAccessFolderType.Pending;
				break;
			case "ASUS":
				type = WebAccessFolderType.AuthorSuspended;
				break;
			case "TSUS":
				type = WebAccessFolderType.TypistSuspended;
				break;
			case "GENE":
				type = WebAccessFolderType.General;
				break;
			case "TARC":
			case "AARC":
				type = WebAccessFolderType.Archive;
				break;
			default:
				throw new NotSupportedException("Not supported folder type for mapping");
			}
			return new WebAccessFolderItem(folderItem.ID, folderItem.DisplayName, folderItem.Path, type);
		}

		
		
		
		
		
		
		private void AddArchiveSubfolders(List<WebAccessFolderItem> folders)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "AddArchiveSubfolders");
			WebAccessFolderItem webAccessFolderItem = folders.FirstOrDefault();
			if (webAccessFolderItem == null)
			{
				return;
			}
			string[] all7ArchiveSubfolderNames = FolderHelper.GetAll7ArchiveSubfolderNames();
			foreach (string subfolderName in all7ArchiveSubfolderNames)
			{
				string path = Path.Combine(webAccessFolderItem.Path, subfolderName);
				WebAccessFolderItem subfolder = new WebAccessFolderItem(subfolderName, subfolderName, path, WebAccessFolderType.ArchiveSubfolder);
				folders.Add(subfolder);
			}
		}

		
		

		private GroupSettingsManager InitGroupSettingsManagerForUser(string seeRootDir, string userName, enWorklistUserRoleEnum desiredRole)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "InitGroupSettingsManagerForUser");
			return new GroupSettingsManager(seeRootDir, userName, desiredRole, true, true);
		}

		
		

		/// <summary>
		/// System settings come from the group manager's SystemDefaultSettingsFile and are created
		/// with isReadOnly set to false.
		/// </summary>
		private SysSettings InitSystemSettingsForGroup(GroupSettingsManager groupSettingsManager)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "InitSystemSettingsForGroup");
			return SysSettingsController.CreateNewSystemSettings(groupSettingsManager.SystemDefaultSettingsFile, isReadOnly: false);
		}

		
		

		private UserSettings InitUserSettings(string seeRootDir, string userName, enWorklistUserRoleEnum role, SysSettings systemSettings)
		{
			Trace.LogEnter("UserAndGroupSettingRetriever", "InitUserSettings");
			string userSettingsFilePath = SEERootDirHelper.GetUserSettingsFilePath(seeRootDir, userName);
			// A missing settings file means the user is not set up under this root, so
			// LoginUserNotFoundInSEERootException is thrown with no inner exception.
			if (!File.Exists(userSettingsFilePath))
			{
				throw new LoginUserNotFoundInSEERootException(null);
			}
			try
			{
				// Opening with FileShare.ReadWrite and reading one byte probes that the file can
				// be read, so an unreadable file fails here as LoginUserSettingsFileReadError
				// before initFromFile runs.
				using (FileStream fileStream = File.Open(userSettingsFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					fileStream.ReadByte();
				}
			}
			catch (Exception ex)
			{
				
				
				Trace.LogError(ex);
				throw new LoginUserSettingsFileReadError(ex);
			}
			UserSettings userSettings = new UserSettings(systemSettings, role, true);
			// Hash verification and validation are both turned off for this load.
			userSettings.initFromFile(userSettingsFilePath, verifyHash: false, validate: false, systemSettings, true);
			return userSettings;
		}
	}
}
