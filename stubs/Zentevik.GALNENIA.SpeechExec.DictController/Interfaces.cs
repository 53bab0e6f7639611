// Stand-in for the interfaces and small types of the maker's dictation controller library (not
// available): the members the web app calls.
using System;
using System.Collections.Generic;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public enum DictationTypeEnum
	{
		Normal = 0,
	}

	public enum NumberOfSpeakersEnum
	{
		NotSet = 0,
		One = 1,
		Two = 2,
		Three = 3,
		FourToFive = 4,
		SixAndMore = 5,
	}

	public interface IDictationProperty
	{
		string DictationFileName { get; }
		string XMLFileName { get; }
		string[] AttachedDocuments { get; }
		bool Encrypted { get; }
		int DictationLength { get; }

		string Author { get; set; }
		string Barcode { get; set; }
		string Category { get; set; }
		string Comment { get; set; }
		DateTime CreationDateTime { get; set; }
		string Custom1 { get; set; }
		string Custom2 { get; set; }
		string Custom3 { get; set; }
		string Custom4 { get; set; }
		string Custom5 { get; set; }
		string CyteTroSpeechRecLanguageCode6Char { get; set; }
		string Department { get; set; }
		string DictationId { get; set; }
		DictationTypeEnum DictationType { get; set; }
		DateTime DownloadDate { get; set; }
		string Keyword { get; set; }
		string LastUserName { get; set; }
		string MainDocumentFileName { get; set; }
		NumberOfSpeakersEnum NumberOfSpeakers { get; set; }
		int Priority { get; set; }
		enDictationState State { get; set; }
		string Title { get; set; }
		int TranscriptionPosition { get; set; }
		string Worktype { get; set; }

		void SetCustomProperty(string name, object value);
		void SaveDictationProperties();
	}

	public interface IGetDictAudioProperties
	{
		bool Encrypted { get; }
		string GetSoundFileName();
		SAudioProperties GetAudioProperties();
	}

	public interface IDictationFileAudioInformation
	{
		short FormatTag { get; }
		string FormatName { get; }
		short Channels { get; }
		int SamplesPerSec { get; }
		int AvgBytesPerSec { get; }
		short BlockAlign { get; }
		short BitsPerSample { get; }
	}

	public interface IDictationFileManager
	{
		void AttachDocument(string dictationFullPath, string propertyName, string attachmentFullPath);
		void Delete(string dictationFullPath);
		void Move(string source, string destination);
	}

	public interface IDictationPropertyControl
	{
		IDictationProperty GetDictationProperty(string dictationOrXmlPath);
		void GetDictationFileManager(ref IDictationFileManager dictationFileManager);
	}

	public class DictationInformation
	{
		public IDictationProperty DictationProperty;
	}

	public class SimpleFileInfo
	{
		public string FullFileName;
		public DateTime LastWriteTime;
	}

	/// <summary>The files of a scanned folder by full name (ignoring case).</summary>
	public class FileInfoHashtable : Dictionary<string, SimpleFileInfo>
	{
		public FileInfoHashtable()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}
	}
}
