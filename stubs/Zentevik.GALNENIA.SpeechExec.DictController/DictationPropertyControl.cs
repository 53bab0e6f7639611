// Stand-in for the dictation property control and file manager of the maker's dictation controller
// library (not available): reads the properties of dictations from the .xml beside each audio file
// (see DictationPropertyFile), scans folders for dictations, and attaches, deletes and moves dictation
// files on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public class DictationPropertyControl : IDictationPropertyControl
	{
		public static readonly string[] AudioExtensions = { ".ds2", ".dss", ".wav", ".mp3", ".m4a", ".wma", ".dra" };

		/// <summary>
		/// The properties of a dictation, given by its audio file or by its .xml; throws ExFileNotFound
		/// when the file given is not there.
		/// </summary>
		public IDictationProperty GetDictationProperty(string dictationOrXmlPath)
		{
			if (!File.Exists(dictationOrXmlPath))
			{
				throw new ExFileNotFound(dictationOrXmlPath);
			}
			bool isXml = string.Equals(Path.GetExtension(dictationOrXmlPath), ".xml", StringComparison.OrdinalIgnoreCase);
			return isXml
				? new DictationPropertyFile(dictationOrXmlPath.Substring(0, dictationOrXmlPath.Length - 4), dictationOrXmlPath)
				: new DictationPropertyFile(dictationOrXmlPath, dictationOrXmlPath + ".xml");
		}

		public void GetDictationProperty(string dictationOrXmlPath, ref IDictationProperty result, bool flag)
		{
			result = GetDictationProperty(dictationOrXmlPath);
		}

		public DictationInformation GetDictationInformation(string fullPath)
		{
			return new DictationInformation { DictationProperty = GetDictationProperty(fullPath) };
		}

		public void GetDictationFileAudioInformation(string fullPath, ref IDictationFileAudioInformation audioInformation)
		{
			audioInformation = AudioHeader.Read(fullPath);
		}

		public void GetDictationFileManager(ref IDictationFileManager dictationFileManager)
		{
			dictationFileManager = new DictationFileManager(this);
		}

		/// <summary>
		/// The properties of the audio files of the folder (and its subfolders), except those for which
		/// tryToReadFromCache says the caller's copy is still current.
		/// </summary>
		public IEnumerable<IDictationProperty> GetDictationPropertiesOfAllFilesFast(string folderPath, bool recursive, Func<SimpleFileInfo, FileInfoHashtable, bool> tryToReadFromCache)
		{
			var allFiles = new FileInfoHashtable();
			foreach (var file in new DirectoryInfo(folderPath).GetFiles("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				allFiles[file.FullName] = new SimpleFileInfo { FullFileName = file.FullName, LastWriteTime = file.LastWriteTime };
			}
			var result = new List<IDictationProperty>();
			foreach (var audioFile in allFiles.Values.Where(f => AudioExtensions.Contains(Path.GetExtension(f.FullFileName).ToLowerInvariant())).ToList())
			{
				if (tryToReadFromCache != null && tryToReadFromCache(audioFile, allFiles))
				{
					continue;
				}
				try
				{
					result.Add(GetDictationProperty(audioFile.FullFileName));
				}
				catch (Exception e)
				{
					// One unreadable dictation does not hide the others of the folder.
					Logger.LogError("Reading the properties of " + audioFile.FullFileName + " failed: " + e);
				}
			}
			return result;
		}

		public static bool compareCacheDateTimesForEquality(DateTime a, DateTime b)
		{
			return Math.Abs((a - b).TotalMilliseconds) < 1;
		}
	}

	/// <summary>Dictation files on disk: the audio, its .xml and the attachment named by MainDocumentFileName.</summary>
	public class DictationFileManager : IDictationFileManager
	{
		private readonly DictationPropertyControl _Control;

		public DictationFileManager(DictationPropertyControl control)
		{
			_Control = control;
		}

		/// <summary>Copies the file beside the dictation as "&lt;dictation name&gt;&lt;file's extension&gt;" and stores that name in the property.</summary>
		public void AttachDocument(string dictationFullPath, string propertyName, string attachmentFullPath)
		{
			var properties = _Control.GetDictationProperty(dictationFullPath);
			string name = Path.GetFileNameWithoutExtension(dictationFullPath) + Path.GetExtension(attachmentFullPath);
			File.Copy(attachmentFullPath, Path.Combine(Path.GetDirectoryName(dictationFullPath), name), true);
			properties.SetCustomProperty(propertyName, name);
			properties.SaveDictationProperties();
		}

		public void Delete(string dictationFullPath)
		{
			var properties = _Control.GetDictationProperty(dictationFullPath);
			if (!string.IsNullOrEmpty(properties.MainDocumentFileName))
			{
				File.Delete(Path.Combine(Path.GetDirectoryName(dictationFullPath), properties.MainDocumentFileName));
			}
			File.Delete(dictationFullPath + ".xml");
			File.Delete(dictationFullPath);
		}

		/// <summary>Moves the dictation with its .xml and attachment; fails when a file is already at the destination.</summary>
		public void Move(string source, string destination)
		{
			var attachment = _Control.GetDictationProperty(source).MainDocumentFileName;
			File.Move(source, destination);
			if (File.Exists(source + ".xml"))
			{
				File.Delete(destination + ".xml");
				File.Move(source + ".xml", destination + ".xml");
			}
			string sourceFolder = Path.GetDirectoryName(source);
			string destinationFolder = Path.GetDirectoryName(destination);
			if (!string.IsNullOrEmpty(attachment) && sourceFolder != destinationFolder && File.Exists(Path.Combine(sourceFolder, attachment)))
			{
				File.Delete(Path.Combine(destinationFolder, attachment));
				File.Move(Path.Combine(sourceFolder, attachment), Path.Combine(destinationFolder, attachment));
			}
		}
	}
}
