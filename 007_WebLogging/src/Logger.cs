/*
 * Logger writes error, info and debug entries through EnterpriseTrace, and when used in a using
 * block it brackets a method with enter and exit debug lines. The constructor logs
 * "Class.Method(params) {" and Dispose logs the same text ending in " }". A static callback set by
 * Initialize maps the caller's entity type and id to the entity and level actually used. Info and
 * debug entries below that level are dropped, while errors always pass. Instances come from the
 * GetLogger factories, which record the calling assembly's name and version.
 */
#pragma warning disable CA1303, CA1508

using Enterprise.ServiceCommon.Logging;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace Web.Logging
{
	public class Logger : ILogger, IDisposable
	{
		private LogEntityType _logEntityType;
		private object _logEntityId;

		/// <summary>
		/// Debug, the highest level, lets everything through until the environment callback says
		/// otherwise.
		/// </summary>
		private LogLevel _logLevel = LogLevel.Debug;

		private string _assembly;
		private string _className;
		private string _methodName;
		private string _parameters;

		private string _enterExitMessage;

		private int _threadId;
		private int _processId;

		private LogEntityType _logEntityTypeForExit;
		private object _logEntityIdForExit;

		/// <summary>
		/// Set once by Initialize and shared by every Logger; while it is null the entity type and id
		/// stay as the caller passed them and the level is Debug.
		/// </summary>
		private static Func<LogEntityType, object, Tuple<LogEntityType, object, LogLevel>> _getLogEnvironmentCallback;

		protected Logger()
		{
		}

		private Logger(LogEntityType logEntityType, object logEntityId, string assembly, string className, string methodName, string parameters)
		{
			_logEntityType = logEntityType;
			_logEntityId = logEntityId;
			_assembly = assembly;
			_className = className;
			_methodName = methodName;
			_parameters = parameters;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_processId = Process.GetCurrentProcess().Id;

			// This runs before the enter line so that the level from the callback already applies
			// to it.
			CreateLogEnvironment(logEntityType, logEntityId);
			_logEntityTypeForExit = _logEntityType;
			_logEntityIdForExit = _logEntityId;

			string name = _className + "." + _methodName;
			// Class "Svc", method "Run" and parameters "id=3" give "Svc.Run(id=3)"; blank
			// parameters give "Svc.Run()".
			_enterExitMessage = (string.IsNullOrWhiteSpace(_parameters)) ? $"{name}()" : $"{name}({_parameters})";
			Debug(_enterExitMessage, true);
		}

		public static void Initialize(Func<LogEntityType, object, Tuple<LogEntityType, object, LogLevel>> getLogEnvironmentCallback)
		{
			_getLogEnvironmentCallback = getLogEnvironmentCallback;
		}

		public void Dispose()
		{
			// The message is null only for instances built with the protected constructor, which
			// log no enter line either.
			if (_enterExitMessage != null)
			{
				Debug(_enterExitMessage, false, true);
			}
		}

		public static Logger GetLogger(string className, string methodName, string parameters = "", bool unused = false)
		{
			// Entity id -1 with type Other marks a logger that is not tied to a specific entity.
			return new Logger(LogEntityType.Other, -1, GetShortAssemblyName(Assembly.GetCallingAssembly()), className, methodName, parameters);
		}

		public static Logger GetLogger(LogEntityType entityType, object entityId, string className, string methodName, string parameters = "")
		{
			return new Logger(entityType, entityId, GetShortAssemblyName(Assembly.GetCallingAssembly()), className, methodName, parameters);
		}

		public static Logger GetLogger(LogEntityType entityType, object entityId, MethodBase currentMethod, string parameters = "")
		{
			return new Logger(entityType, entityId, GetShortAssemblyName(Assembly.GetCallingAssembly()), currentMethod.DeclaringType.Name, currentMethod.Name, parameters);
		}

		public static Logger GetLogger(MethodBase currentMethod, string parameters = "")
		{
			return new Logger(LogEntityType.Other, -1, GetShortAssemblyName(Assembly.GetCallingAssembly()), currentMethod.DeclaringType.Name, currentMethod.Name, parameters);
		}

		// ILogger
		public virtual void Error(Exception exception)
		{
			// Error entries ignore the level and are always written.
			EnterpriseTrace.LogError(exception);
		}

		public virtual void Error(string message, Exception exception = null)
		{
			if (exception == null)
			{
				EnterpriseTrace.LogError(message);
			}
			else
			{
				EnterpriseTrace.LogError(message, exception);
			}
		}

		public void Info(string message)
		{
			// Info entries are dropped only when the level is Error.
			if (_logLevel < LogLevel.Info)
			{
				return;
			}
			EnterpriseTrace.Log(message);
		}

		public virtual void Debug(string message, bool isEnter = false, bool isExit = false)
		{
			// Written only where the level from the environment callback (Debug without one) allows.
			if (_logLevel < LogLevel.Debug)
			{
				return;
			}
			if (isEnter)
			{
				message += " {";
			}
			else if (isExit)
			{
				message += " }";
			}

			EnterpriseTrace.LogDebug(message);
		}

		public virtual void Debug(Exception exception)
		{
			if (_logLevel < LogLevel.Debug)
			{
				return;
			}
			EnterpriseTrace.LogDebug(exception);
		}

		/// <summary>
		/// Running the callback again can also change the level used by later entries.
		/// </summary>
		public void SetLogEntityTypeAndId(LogEntityType logEntityType, object logEntityId)
		{
			_logEntityType = logEntityType;
			_logEntityId = logEntityId;

			CreateLogEnvironment(logEntityType, logEntityId);
			_logEntityTypeForExit = _logEntityType;
			_logEntityIdForExit = _logEntityId;
		}

		private void CreateLogEnvironment(LogEntityType logEntityType, object logEntityId)
		{
			if (_getLogEnvironmentCallback != null)
			{
				var logEnvironment = _getLogEnvironmentCallback(logEntityType, logEntityId);
				// A null result from the callback leaves the current entity and level unchanged.
				if (logEnvironment != null)
				{
					_logEntityType = logEnvironment.Item1;
					_logEntityId = logEnvironment.Item2;
					_logLevel = logEnvironment.Item3;
				}
			}
		}

		private static string GetShortAssemblyName(Assembly assembly)
		{
			return assembly.GetName().Name + ", " + assembly.GetName().Version;
		}

		public static string GetNullTextIfNecessary(object o)
		{
			if (o == null)
			{
				return Constants.NullText;
			}
			else
			{
				return o.ToString();
			}
		}
	}
}
