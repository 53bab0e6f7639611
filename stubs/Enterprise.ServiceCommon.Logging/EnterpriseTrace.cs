// Stand-in for the maker's Enterprise.ServiceCommon.Logging library, which can't be had:
// the members that Web.Logging.Logger calls, writing each line to a log file.
using System;
using System.IO;

namespace Enterprise.ServiceCommon.Logging
{
	public static class EnterpriseTrace
	{
		private static readonly object _lock = new object();

		/// <summary>The log file; ENTERPRISE_LOG names another one.</summary>
		public static string LogFile = Environment.GetEnvironmentVariable("ENTERPRISE_LOG")
			?? Path.Combine(Path.GetTempPath(), "enterprise-logs", "service.log");

		public static void Log(string message) => Write("INFO", message);

		public static void LogDebug(object messageOrException) => Write("DEBUG", messageOrException);

		public static void LogError(object messageOrException) => Write("ERROR", messageOrException);

		public static void LogError(string message, Exception e) => Write("ERROR", message + " " + e);

		private static void Write(string level, object message)
		{
			lock (_lock)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
				File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}{Environment.NewLine}");
			}
		}
	}
}
