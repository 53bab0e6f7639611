// Stand-in for the logging part of the maker's internal library (not available): the members that
// Zentevik.GALNENIA.SpeechExec.Trace calls. Every logger writes its lines to one log file.
using System;
using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.Internal.Logging
{
	public interface ILog
	{
		bool IsDebugEnabled { get; }
		bool IsInfoEnabled { get; }
		bool IsWarnEnabled { get; }
		bool IsErrorEnabled { get; }
		bool IsUsageLogEnabled { get; }
		void Debug(object message);
		void Info(object message);
		void Warn(object message);
		void Error(object message);
		void Fatal(object message);
		void UsageLog(object message);
	}

	public static class Logger
	{
		private static readonly object _lock = new object();

		/// <summary>The log file; SPEECHEXEC_LOG names another one.</summary>
		public static string LogFile = Environment.GetEnvironmentVariable("SPEECHEXEC_LOG")
			?? Path.Combine(Path.GetTempPath(), "enterprise-logs", "speechexec.log");

		/// <summary>Debug lines are written only when this is set.</summary>
		public static bool IsDebugEnabled = false;

		public static ILog GetLogger(string name)
		{
			return new FileLog(name);
		}

		public static void LogError(object messageOrException)
		{
			Write("ERROR", "", messageOrException);
		}

		internal static void Write(string level, string name, object message)
		{
			lock (_lock)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
				File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} [{name}] {message}{Environment.NewLine}");
			}
		}

		private class FileLog : ILog
		{
			private readonly string _name;

			public FileLog(string name)
			{
				_name = name;
			}

			public bool IsDebugEnabled => Logger.IsDebugEnabled;
			public bool IsInfoEnabled => true;
			public bool IsWarnEnabled => true;
			public bool IsErrorEnabled => true;
			public bool IsUsageLogEnabled => true;

			public void Debug(object message) => Write("DEBUG", _name, message);
			public void Info(object message) => Write("INFO", _name, message);
			public void Warn(object message) => Write("WARN", _name, message);
			public void Error(object message) => Write("ERROR", _name, message);
			public void Fatal(object message) => Write("FATAL", _name, message);
			public void UsageLog(object message) => Write("USAGE", _name, message);
		}
	}
}
