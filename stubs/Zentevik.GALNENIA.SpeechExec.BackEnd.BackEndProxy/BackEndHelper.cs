// Stand-in for the back-end proxy of the maker's libraries (not available). The back-end server is
// not rebuilt: each reported dictation record is appended as one tab-separated line to
// DictationHistory.log in the folder that the history path strategy gives:
//   time (UTC, "o") Kind DictationId FileName Author User Role Start End State DurationSec DictationType SubType
// Kind is "Dictation" (AddDictationInformation) or "DpmDownload" (AddDpmDownloadedDictationInformation).
using System;
using System.Globalization;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy.DictationHistory;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy.DictationHistory
{
	public interface IHistoryPathStrategy
	{
		string HistoryFilesPath { get; }
	}
}

namespace Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy
{
	public interface IUserDescriptor
	{
		enWorklistUserRoleEnum Role { get; }
		string UserName { get; }
	}

	public class BackEndHelper
	{
		public const string HistoryFileName = "DictationHistory.log";

		public static BackEndHelper I = new BackEndHelper();

		private static readonly object _lock = new object();

		/// <summary>Where the history goes; the application sets it at start.</summary>
		public IHistoryPathStrategy HistoryPathStrategy { get; set; }

		public void AddDictationInformation(IDictationProperty dictationProperty, IUserDescriptor user, DateTime start, DateTime end,
			int state, int durationInSec, string fileName, int dictationType, string dictationSubType)
		{
			Write("Dictation", dictationProperty, fileName, user.UserName, user.Role.ToString(), Format(start), Format(end),
				state.ToString(CultureInfo.InvariantCulture), durationInSec.ToString(CultureInfo.InvariantCulture),
				dictationType.ToString(CultureInfo.InvariantCulture), dictationSubType);
		}

		/// <summary>
		/// Records a dictation downloaded from a recorder (uploaded to a folder). Gives it an id and a
		/// download date when it has none; true when it did, so the caller saves the properties.
		/// </summary>
		public bool AddDpmDownloadedDictationInformation(IDictationProperty dictationProperty, string name)
		{
			bool changed = false;
			if (string.IsNullOrEmpty(dictationProperty.DictationId))
			{
				dictationProperty.DictationId = Guid.NewGuid().ToString();
				changed = true;
			}
			if (dictationProperty.DownloadDate == default(DateTime))
			{
				dictationProperty.DownloadDate = DateTime.Now;
				changed = true;
			}
			Write("DpmDownload", dictationProperty, name, "", "", Format(dictationProperty.DownloadDate), "",
				((int)dictationProperty.State).ToString(CultureInfo.InvariantCulture), "", ((int)dictationProperty.DictationType).ToString(CultureInfo.InvariantCulture), "");
			return changed;
		}

		private void Write(string kind, IDictationProperty dictationProperty, string fileName, params string[] rest)
		{
			if (HistoryPathStrategy == null)
			{
				throw new InvalidOperationException("BackEndHelper.I.HistoryPathStrategy is not set");
			}
			string folder = HistoryPathStrategy.HistoryFilesPath;
			string line = string.Join("\t", new[] { DateTime.UtcNow.ToString("o"), kind, dictationProperty.DictationId, fileName, dictationProperty.Author })
				+ "\t" + string.Join("\t", rest) + Environment.NewLine;
			lock (_lock)
			{
				Directory.CreateDirectory(folder);
				File.AppendAllText(Path.Combine(folder, HistoryFileName), line);
			}
		}

		private static string Format(DateTime time)
		{
			return time.ToString("o", CultureInfo.InvariantCulture);
		}
	}
}
