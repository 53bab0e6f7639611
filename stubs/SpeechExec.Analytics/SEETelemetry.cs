// Stand-in for the maker's telemetry library (not available): an event is written to the log
// instead of being sent.
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace SpeechExec.Analytics
{
	public static class SEETelemetryConstants
	{
		public const string SEETelemetryEvent_UserLogin = "UserLogin";
	}

	public static class SEETelemetry
	{
		public static bool IsActive = true;

		public static void TrackEvent(string name, params (string, object)[] properties)
		{
			Logger.GetLogger("SEETelemetry").Info("Event " + name + string.Concat(properties.Select(p => " " + p.Item1 + "=" + p.Item2)));
		}
	}
}
