// Stand-in for the speech service's common library (not available): the request body the web app
// sends (as JSON, by property name) and the exception for a failed call.
using System;

namespace SpeechService.Common.Enums
{
	public enum SpeechServiceDictationType
	{
		DSS = 0,
	}

	public enum SpeechServiceDictationReferenceType
	{
		File = 0,
	}
}

namespace SpeechService.Common.Data
{
	public class NewSpeechServiceDictation
	{
		public Guid DictationID { get; set; }

		public Enums.SpeechServiceDictationType DictationType { get; set; }

		public Enums.SpeechServiceDictationReferenceType DictationReferenceType { get; set; }

		/// <summary>The dictation's audio file, for DictationReferenceType File.</summary>
		public string DictationUri { get; set; }

		public int RequestedState { get; set; }

		public string LocalHashInBase64 { get; set; }

		public string LanguageCode6Char { get; set; }

		public int NumberOfSpeakers { get; set; }
	}
}

namespace SpeechService.Common.Exceptions
{
	public class MivoRioServiceConnectionException : Exception
	{
		public MivoRioServiceConnectionException(string url, string status)
			: base("Speech service call to " + url + " failed: " + status)
		{
			Url = url;
			Status = status;
		}

		public string Url { get; }

		public string Status { get; }
	}
}
