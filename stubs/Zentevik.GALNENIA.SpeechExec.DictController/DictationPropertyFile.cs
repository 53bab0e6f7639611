// Stand-in for the dictation properties of the maker's dictation controller library (not available).
// The properties of "<folder>/x.wav" live in "<folder>/x.wav.xml", one element per property, named
// as the property, holding its text (dates in round-trip "o" format, the state by enum name):
//   <Dictation>
//     <Author>author</Author>
//     <State>RECORDING_FINISHED</State>
//     <Priority>0</Priority>
//     <CreationDateTime>2026-12-01T09:30:00.0000000</CreationDateTime>
//     <Worktype>Letter</Worktype>
//     <MainDocumentFileName>x.docx</MainDocumentFileName>   (file name beside the audio)
//     ...any custom property set by SetCustomProperty
//   </Dictation>
// Missing elements give: empty strings, State RECORDING_FINISHED, 0 numbers, the audio file's write
// time as CreationDateTime, and the length read from the WAV header as DictationLength (ms).
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
	public class DictationPropertyFile : IDictationProperty, IGetDictAudioProperties
	{
		private readonly XElement _Root;

		/// <summary>Properties of the audio file, or of a lone .xml (its name without ".xml" stands for the audio).</summary>
		public DictationPropertyFile(string audioPath, string xmlPath)
		{
			DictationFileName = audioPath;
			XmlPath = xmlPath;
			_Root = File.Exists(xmlPath) && new FileInfo(xmlPath).Length > 0 ? XDocument.Load(xmlPath).Root : new XElement("Dictation");
		}

		public string XmlPath { get; }

		public string DictationFileName { get; }

		public string XMLFileName => File.Exists(XmlPath) ? XmlPath : "";

		public string[] AttachedDocuments => string.IsNullOrEmpty(MainDocumentFileName) ? new string[0] : new[] { MainDocumentFileName };

		public bool Encrypted => Get("Encrypted") == "true";

		public int DictationLength
		{
			get
			{
				var stored = Get("DictationLength");
				if (stored != null)
				{
					return int.Parse(stored, CultureInfo.InvariantCulture);
				}
				var header = AudioHeader.Read(DictationFileName);
				return header.Properties.nAvgBytesPerSec > 0 ? (int)(header.DataLength * 1000 / header.Properties.nAvgBytesPerSec) : 0;
			}
		}

		public string Author { get => GetString("Author"); set => SetCustomProperty("Author", value); }
		public string Barcode { get => GetString("Barcode"); set => SetCustomProperty("Barcode", value); }
		public string Category { get => GetString("Category"); set => SetCustomProperty("Category", value); }
		public string Comment { get => GetString("Comment"); set => SetCustomProperty("Comment", value); }
		public string Custom1 { get => GetString("Custom1"); set => SetCustomProperty("Custom1", value); }
		public string Custom2 { get => GetString("Custom2"); set => SetCustomProperty("Custom2", value); }
		public string Custom3 { get => GetString("Custom3"); set => SetCustomProperty("Custom3", value); }
		public string Custom4 { get => GetString("Custom4"); set => SetCustomProperty("Custom4", value); }
		public string Custom5 { get => GetString("Custom5"); set => SetCustomProperty("Custom5", value); }
		public string CyteTroSpeechRecLanguageCode6Char { get => GetString("CyteTroSpeechRecLanguageCode6Char"); set => SetCustomProperty("CyteTroSpeechRecLanguageCode6Char", value); }
		public string Department { get => GetString("Department"); set => SetCustomProperty("Department", value); }
		public string DictationId { get => GetString("DictationId"); set => SetCustomProperty("DictationId", value); }
		public string Keyword { get => GetString("Keyword"); set => SetCustomProperty("Keyword", value); }
		public string LastUserName { get => GetString("LastUserName"); set => SetCustomProperty("LastUserName", value); }
		public string MainDocumentFileName { get => GetString("MainDocumentFileName"); set => SetCustomProperty("MainDocumentFileName", value); }
		public string Title { get => GetString("Title"); set => SetCustomProperty("Title", value); }
		public string Worktype { get => GetString("Worktype"); set => SetCustomProperty("Worktype", value); }

		public int Priority { get => GetInt("Priority"); set => SetCustomProperty("Priority", value); }
		public int TranscriptionPosition { get => GetInt("TranscriptionPosition"); set => SetCustomProperty("TranscriptionPosition", value); }

		public DateTime CreationDateTime
		{
			get => GetDate("CreationDateTime") ?? (File.Exists(DictationFileName) ? File.GetLastWriteTime(DictationFileName) : default(DateTime));
			set => SetCustomProperty("CreationDateTime", value);
		}

		public DateTime DownloadDate { get => GetDate("DownloadDate") ?? default(DateTime); set => SetCustomProperty("DownloadDate", value); }

		public enDictationState State { get => GetEnum("State", enDictationState.RECORDING_FINISHED); set => SetCustomProperty("State", value); }
		public DictationTypeEnum DictationType { get => GetEnum("DictationType", DictationTypeEnum.Normal); set => SetCustomProperty("DictationType", value); }
		public NumberOfSpeakersEnum NumberOfSpeakers { get => GetEnum("NumberOfSpeakers", NumberOfSpeakersEnum.NotSet); set => SetCustomProperty("NumberOfSpeakers", value); }

		/// <summary>Sets the property of that name, a known one (e.g. DictationLength, CreationDateTime) or a custom one.</summary>
		public void SetCustomProperty(string name, object value)
		{
			string text;
			if (value is DateTime)
			{
				text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			}
			else if (value is bool)
			{
				text = (bool)value ? "true" : "false";
			}
			else
			{
				text = Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			_Root.SetElementValue(name, text);
		}

		public void SaveDictationProperties()
		{
			new XDocument(_Root).Save(XmlPath);
		}

		public string GetSoundFileName()
		{
			return DictationFileName;
		}

		public SAudioProperties GetAudioProperties()
		{
			return AudioHeader.Read(DictationFileName).Properties;
		}

		private string Get(string name)
		{
			return _Root.Element(name)?.Value;
		}

		private string GetString(string name)
		{
			return Get(name) ?? "";
		}

		private int GetInt(string name)
		{
			var text = Get(name);
			return string.IsNullOrEmpty(text) ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		}

		private DateTime? GetDate(string name)
		{
			var text = Get(name);
			return string.IsNullOrEmpty(text) ? (DateTime?)null : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		private T GetEnum<T>(string name, T missing) where T : struct
		{
			var text = Get(name);
			return string.IsNullOrEmpty(text) ? missing : (T)Enum.Parse(typeof(T), text, true);
		}
	}
}
