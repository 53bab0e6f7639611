// Stand-in for the utility classes of the maker's common library (not available): file and folder
// work, system variables in folder paths, string compares, hashing, and where the SEE root keeps a
// user's settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
	public enum FileExistsCheckMethod
	{
		Default,
		DirectoryFileTypeSearch,
	}

	/// <summary>A named value that stands for a part of a folder path, written %NAME% in the path.</summary>
	public class SystemVariable
	{
		public string Name { get; set; }

		public string Value { get; set; }
	}

	public static class DirectoryHelper
	{
		public static bool CommonFastFileExists(string path)
		{
			return File.Exists(path);
		}

		public static bool CommonFastFileExists(string path, FileExistsCheckMethod method)
		{
			return File.Exists(path);
		}

		public static bool directoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public static void createDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public static void deleteFile(string path)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		public static void copyFile(string source, string destination)
		{
			File.Copy(source, destination, true);
		}

		/// <summary>Moves the file; a file already at the destination is replaced.</summary>
		public static void moveFile(string source, string destination)
		{
			if (File.Exists(destination))
			{
				File.Delete(destination);
			}
			File.Move(source, destination);
		}

		/// <summary>A new unique file name, without folder or extension.</summary>
		public static string getTemporaryFileName()
		{
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// The variables of the Enterprise_System_Variables setting ("NAME=value;NAME2=value2"), plus
		/// USERNAME for the given user.
		/// </summary>
		public static SystemVariable[] GetSystemVariablesForUserFromSettingValue(string userName, string settingValue)
		{
			var variables = new List<SystemVariable> { new SystemVariable { Name = "USERNAME", Value = userName } };
			foreach (var pair in (settingValue ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int equals = pair.IndexOf('=');
				if (equals <= 0)
				{
					throw new FormatException("System variable without a name: " + pair);
				}
				variables.Add(new SystemVariable
				{
					Name = pair.Substring(0, equals).Trim(),
					Value = pair.Substring(equals + 1).Trim()
				});
			}
			return variables.ToArray();
		}

		/// <summary>Replaces each %NAME% of the given variables in the path (names ignore case).</summary>
		public static string ResolveSystemVariables(string path, SystemVariable[] variables)
		{
			if (path == null || variables == null)
			{
				return path;
			}
			foreach (var variable in variables)
			{
				string token = "%" + variable.Name + "%";
				int index;
				while ((index = path.IndexOf(token, StringComparison.OrdinalIgnoreCase)) >= 0)
				{
					path = path.Substring(0, index) + variable.Value + path.Substring(index + token.Length);
				}
			}
			return path;
		}
	}

	public static class StringHelper
	{
		public static bool compare(this string a, string b, bool ignoreCase = false)
		{
			return string.Compare(a, b, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0;
		}

		public static bool Contains(this string s, string value, StringComparison comparison)
		{
			return s.IndexOf(value, comparison) >= 0;
		}
	}

	public static class Base64Helper
	{
		public static string ToBase64(byte[] data)
		{
			return Convert.ToBase64String(data);
		}
	}

	public static class FileHelper
	{
		/// <summary>SHA-256 of the file's content.</summary>
		public static byte[] ComputeHash(string path)
		{
			using (var sha = SHA256.Create())
			using (var stream = File.OpenRead(path))
			{
				return sha.ComputeHash(stream);
			}
		}
	}

	/// <summary>
	/// Layout of a SEE root folder: Groups.xml (group settings), the system settings file that a group
	/// names, and Users/&lt;user name&gt;/UserSettings.xml for each user.
	/// </summary>
	public static class SEERootDirHelper
	{
		public const string GroupSettingsFileName = "Groups.xml";
		public const string UsersFolderName = "Users";
		public const string UserSettingsFileName = "UserSettings.xml";

		public static string GetUserSettingsFilePath(string seeRootDir, string userName)
		{
			return Path.Combine(seeRootDir, UsersFolderName, userName, UserSettingsFileName);
		}

		public static string GetSEERootDirFromUserSettingsFilePath(string userSettingsFilePath)
		{
			return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(userSettingsFilePath))));
		}
	}
}
