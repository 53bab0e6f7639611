// Stand-in for the settings classes of the maker's common library (not available): group, system
// and user settings, read from the plain XML files of a SEE root folder (see SEERootDirHelper).
//
// Groups.xml:
//   <Groups>
//     <Group Name="Default" SystemSettingsFile="System/SystemSettings.xml" ADSynchronization="false">
//       <Member>author</Member> ...
//     </Group>
//   </Groups>
// System settings file and Users/<user>/UserSettings.xml:
//   <Settings>
//     <Setting ID="Audio_WindingSpeed">5</Setting>
//     <Setting ID="User_RolesCreated" Role="Author">true</Setting>   (Role: Author or Typist; none = any role)
//     <Folder ID="..." Name="..." Type="AFIN" Path="Dictations/Finished" />   (user settings only)
//   </Settings>
// A setting the user file lacks is taken from the system settings. Relative folder paths are taken
// from the SEE root, unless they begin with a system variable; %NAME% system variables are left for
// the caller to resolve (DirectoryHelper.ResolveSystemVariables).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings
{
	public class SysSettings
	{
		internal XElement Root;

		public string FileName { get; internal set; }

		public bool IsReadOnly { get; internal set; }

		/// <summary>The value of the Setting element with the ID and a matching (or no) Role; null when there is none.</summary>
		internal static string FindValue(XElement root, SettingIDs id, enWorklistUserRoleEnum role)
		{
			var settings = root.Elements("Setting").Where(e => (string)e.Attribute("ID") == id.ToString()).ToList();
			var setting = settings.FirstOrDefault(e => e.Attribute("Role") != null && role != enWorklistUserRoleEnum.None
					&& (enWorklistUserRoleEnum)Enum.Parse(typeof(enWorklistUserRoleEnum), (string)e.Attribute("Role"), true) == role)
				?? settings.FirstOrDefault(e => e.Attribute("Role") == null);
			return setting?.Value;
		}
	}

	public static class SysSettingsController
	{
		public static SysSettings CreateNewSystemSettings(string file, bool isReadOnly)
		{
			return new SysSettings { Root = XDocument.Load(file).Root, FileName = file, IsReadOnly = isReadOnly };
		}
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Common.GroupSettings
{
	public class GroupSettingsManager
	{
		/// <summary>Reads Groups.xml of the SEE root and takes the first group that lists the user.</summary>
		public GroupSettingsManager(string seeRootDir, string userName, enWorklistUserRoleEnum role, bool loadSystemSettings, bool loadUserSettings)
		{
			var groups = XDocument.Load(Path.Combine(seeRootDir, SEERootDirHelper.GroupSettingsFileName)).Root;
			var group = groups.Elements("Group").FirstOrDefault(g => g.Elements("Member").Any(m => string.Equals(m.Value.Trim(), userName, StringComparison.OrdinalIgnoreCase)));
			if (group == null)
			{
				throw new InvalidOperationException("User " + userName + " is in no group of " + seeRootDir);
			}
			GroupName = (string)group.Attribute("Name");
			IsADSynchronizationEnabled = (bool?)group.Attribute("ADSynchronization") ?? false;
			SystemDefaultSettingsFile = Path.Combine(seeRootDir, (string)group.Attribute("SystemSettingsFile"));
		}

		public string GroupName { get; }

		public bool IsADSynchronizationEnabled { get; }

		public string SystemDefaultSettingsFile { get; }
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Common.UserSettings
{
	public enum FolderType
	{
		AUTH_FINISH_FOLDER,
		AUTH_SUSPENDED_FOLDER,
		AUTH_ARCHIVE_FOLDER,
		TRAN_PENDING_FOLDER,
		TRAN_SUSPENDED_FOLDER,
		TRAN_ARCHIVE_FOLDER,
		GENERIC_FOLDER,
	}

	/// <summary>A folder type; ID is its code in the settings file (AFIN, ASUS, AARC, TPEN, TSUS, TARC, GENE).</summary>
	public class FolderTypeItem
	{
		private static readonly Dictionary<FolderType, string> Codes = new Dictionary<FolderType, string>
		{
			{ FolderType.AUTH_FINISH_FOLDER, "AFIN" },
			{ FolderType.AUTH_SUSPENDED_FOLDER, "ASUS" },
			{ FolderType.AUTH_ARCHIVE_FOLDER, "AARC" },
			{ FolderType.TRAN_PENDING_FOLDER, "TPEN" },
			{ FolderType.TRAN_SUSPENDED_FOLDER, "TSUS" },
			{ FolderType.TRAN_ARCHIVE_FOLDER, "TARC" },
			{ FolderType.GENERIC_FOLDER, "GENE" },
		};

		public FolderTypeItem(FolderType type)
		{
			Type = type;
			ID = Codes[type];
		}

		public FolderType Type { get; }

		public string ID { get; }
	}

	public class FolderItem
	{
		public string ID { get; set; }

		public string DisplayName { get; set; }

		public string Path { get; set; }

		public FolderTypeItem Type { get; set; }
	}

	public class SettingItem
	{
		public SettingIDs ID { get; set; }

		/// <summary>The setting's text; null when neither the user nor the system settings have it.</summary>
		public string Value { get; set; }
	}

	public class UserSettings
	{
		private readonly SysSettings _SystemSettings;
		private readonly enWorklistUserRoleEnum _Role;
		private XElement _Root;
		private string _SEERootDir;

		public UserSettings(SysSettings systemSettings, enWorklistUserRoleEnum role, bool isReadOnly)
		{
			_SystemSettings = systemSettings;
			_Role = role;
		}

		public void initFromFile(string path, bool verifyHash, bool validate, SysSettings systemSettings, bool isReadOnly)
		{
			_Root = XDocument.Load(path).Root;
			_SEERootDir = SEERootDirHelper.GetSEERootDirFromUserSettingsFilePath(path);
		}

		/// <summary>The setting for the role (0: the role these settings were made for).</summary>
		public SettingItem getItem(SettingIDs id, int role = 0)
		{
			var forRole = role == 0 ? _Role : (enWorklistUserRoleEnum)role;
			var value = SysSettings.FindValue(_Root, id, forRole);
			if (value == null && _SystemSettings != null)
			{
				value = SysSettings.FindValue(_SystemSettings.Root, id, forRole);
			}
			return new SettingItem { ID = id, Value = value };
		}

		public IEnumerable<FolderItem> getFolderItems(FolderType type)
		{
			var typeItem = new FolderTypeItem(type);
			return _Root.Elements("Folder")
				.Where(e => (string)e.Attribute("Type") == typeItem.ID)
				.Select(e => new FolderItem
				{
					ID = (string)e.Attribute("ID"),
					DisplayName = (string)e.Attribute("Name"),
					Path = ((string)e.Attribute("Path")).StartsWith("%") ? (string)e.Attribute("Path") : System.IO.Path.Combine(_SEERootDir, (string)e.Attribute("Path")),
					Type = typeItem
				})
				.ToList();
		}
	}
}
