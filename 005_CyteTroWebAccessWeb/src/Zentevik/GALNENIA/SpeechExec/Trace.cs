/*
 * Wraps one module-wide logger, created once in the static constructor and named after this
 * assembly, behind static helpers that check the logger exists and the relevant level is enabled
 * before building any message. The first message written through the info, debug, error or usage
 * helpers is preceded by a one-time banner with the entry assembly, OS, workstation, user and DPI
 * scaling. Helpers ending in C take the caller's member name through CallerMemberName and prefix
 * it to the text. The error helpers fall back to a separate static error logger when the module
 * logger is missing or has error logging disabled.
 */
using System;


using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;
using Zentevik.GALNENIA.SpeechExec.Internal;

using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Zentevik.GALNENIA.SpeechExec
{
	/// <summary>
	/// A helper class to have an easy trace facilities
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class Trace
	{
		/// <summary>
		/// Shared by every helper; each one re-checks it for null, so a failed lookup makes logging
		/// a no-op instead of throwing.
		/// </summary>
		static private ILog ModuleLogger = null;
		/// <summary>
		/// Starts empty and stays empty if building the banner in the static constructor throws, so
		/// the one-time banner is then an empty entry.
		/// </summary>
		static private string m_sStartupInfo = "";

		#region static cTor to get module logger (e.g. one log-File for all traces in this dll)

		static Trace()
		{
			ModuleLogger = Internal.Logging.Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

			try
			{
				Assembly assemblyObj = Assembly.GetEntryAssembly();
				// GetEntryAssembly returns null when there is no managed entry point, so the
				// banner then describes this assembly instead.
				assemblyObj = assemblyObj ?? Assembly.GetExecutingAssembly();  // e.g. if process call is from unmanaged task
				if (assemblyObj != null)
				{
					AssemblyName asmName = assemblyObj.GetName();

					// The DPI line scales the factor to a whole percentage, so a factor of 1.25 is
					// written as 125%.
					m_sStartupInfo = System.Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + System.Environment.NewLine +
									"Entry assembly: " + asmName.Name + System.Environment.NewLine +
									"File version  : " + asmName.Version.ToString() +
									string.Format("{0}OS            : {1}, {2}", System.Environment.NewLine, System.Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
									GetSensitiveInformation () +
									string.Format("{0}DPI scaling   : {1}%", System.Environment.NewLine, (int)(100*DpiHelper.GetScaleFactor(false))) + System.Environment.NewLine + "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + "\n";
				}
			}
			catch
			{
			}
		}

		private static string GetSensitiveInformation()
		{
			return System.Environment.NewLine + "Workstation   : " + System.Environment.MachineName + System.Environment.NewLine +
				"User name     : " + System.Environment.UserDomainName + "\\" + System.Environment.UserName;
		}

		#endregion

		#region basic logging helper functions

		internal static void Log(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(message);
			}
		}

		internal static void LogC(string message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - " + message);
			}
		}

		internal static void LogCBegin([CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - BEGIN");
			}
		}

		internal static void LogCEnd([CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(functionName + " - END");
			}
		}

		/// <summary>
		/// Returns its argument unchanged, so a caller can wrap a return expression, for example
		/// returning the result of LogCWithReturnValuePrefix(x) from method Foo, which logs "Foo
		/// return value: x".
		/// </summary>
		internal static T LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
			{
				innerLogStartupInfo();
				innerLogInfo(string.Format("{0} return value: {1}", functionName, message));
			}

			return message;
		}

		/// <summary>
		/// Unlike the info variant, this returns nothing and logs only when debug level is enabled.
		/// </summary>
		internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				innerLogDebug(string.Format("{0} return value: {1}", functionName, message));
			}
		}

		private static void innerLogStartupInfo()
		{
			// The flag is set before writing, so the banner is written at most once while the flag
			// stays set, even if several helpers call this.
			if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged) return;
			StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

			// Written through Fatal, not Info, so the banner uses a different level from the
			// message that follows it.
			if (ModuleLogger != null)
				ModuleLogger.Fatal(m_sStartupInfo);
		}

		private static void innerLogInfo(string message)
		{
			if (ModuleLogger != null)
				ModuleLogger.Info(message);
		}

		private static void innerLogDebug(string message)
		{
			if (ModuleLogger != null)
				ModuleLogger.Debug(message);
		}

		#endregion

		internal static void LogUsage(string message)
		{
			if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.UsageLog(message);
			}
		}

		internal static bool IsLogEnabled()
		{
			if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled) 
			{ 	return false; } 
			else 
			{	return true; }
		}

		/// <summary>
		/// Do not use logger warn method directly because
		/// each message written with warn method starts new log file
		/// </summary>
		internal static void LogWarning(string message)
		{
			// This helper does not write the startup banner, so a warning can appear in the log
			// before it.
			if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
			{
				ModuleLogger.Warn(message);
			}
		}

		/// <summary>
		/// error logging with function name prefix
		/// </summary>
		internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
		{
			// A null exception still produces a log line, using a fixed placeholder text as the
			// message.
			LogErrorC(exception?.Message ?? "<no error message provided>", exception, functionName);
		}

		/// <summary>
		/// error logging with function name prefix
		/// </summary>
		internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
		{
			// The caller name prefix and the exception details are written only on this path.
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error (functionName + " - " + message);
				if (exception != null)
				{
					ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
				}
			}
			else
			{
				// The fallback receives only the message: the function name and exception details
				// are dropped.
				Internal.Logging.Logger.LogError (message);
			}
		}


		internal static void LogError(string message, Exception exception = null)
		{
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(message);
				if (exception != null)
				{
					ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
				}
			}
			else
			{
				Internal.Logging.Logger.LogError(message);
			}
		}

		internal static bool IsLogErrorEnabled()
		{
			if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled) { return false; } else { return true; }
		}

		internal static void LogError(Exception ex)
		{
			if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
			}
			else
			{
				// The fallback passes the exception object itself, unlike the message-only
				// fallbacks above.
				Internal.Logging.Logger.LogError(ex);
			}
		}

		/// <summary>
		/// general purpose method to log with variable number of arguments
		/// </summary>
		internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				string arguments = "";
				try
				{
					// A null format becomes empty, and a format/argument mismatch is caught and
					// written to the console, leaving the argument list empty rather than failing
					// the caller.
					arguments = string.Format (argumentFormat??"", args);
				}
				catch (Exception ex)
				{
					Console.WriteLine (ex.ToString());
				}
				// The Debug call is guarded too, so a logging failure never reaches the traced
				// method.
				try
				{
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Produces lines like "Class.Method(info)"; with ClassName left empty the line starts with
		/// a bare dot.
		/// </summary>
		internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				try { ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")"); } catch { }
			}
		}

		internal static void LogEnter([CallerMemberName] string functionName = "")
		{
			// Named argument, so the caller's name is passed as functionName and not as
			// loggedParameterInfo.
			LogEnterC(functionName: functionName);
		}

		internal static void LogEnter(string ClassName, string functionName)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Debug(ClassName + "." + functionName + "()");
			}
		}

		/// <summary>
		/// Same output format as the formatting LogEnter, but both the formatting and the Debug
		/// call sit inside one outer try.
		/// </summary>
		internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object []args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				try 
				{
					string arguments = "";
					try
					{
						arguments = string.Format (argumentFormat??"", args);
					}
					catch (Exception ex)
					{
						Console.WriteLine (ex.ToString());
					}
					ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
				} 
				catch 
				{
				}
			}
		}

		internal static void LogDebug(string format, params object[] args)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();

				// With no arguments the text goes through unformatted, so braces in a plain
				// message do not cause a FormatException.
				if (args.Length != 0)
				{
					ModuleLogger.Debug(string.Format (format, args));
				}
				else
				{
					ModuleLogger.Debug(format);
				}
			}
		}

		internal static void LogDebug(Exception ex)
		{
			if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
			{
				innerLogStartupInfo();
				ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
			}
		}

		/// <summary> Indirectly references the Exception Management Block to Publish an exception
		/// </summary>
		internal static void PublishException(Exception exception)
		{	
			// Only forwards to the exception manager; it checks no log level and writes no banner.
			ExceptionManager.Publish(exception);
		}

	}
}
