/*
 * Configures NLog in code at startup. Init builds an asynchronous file target under the user's
 * local application data and one rule for all loggers, from the registry level up to Fatal. It
 * keeps that rule so that ChangeLogLevel can later adjust it in place. Enter and Args write debug
 * lines naming the calling method and its arguments, and Exception logs an error with the
 * exception attached.
 */
namespace MivoRio.UploadService
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using NLog;
    using NLog.Config;
    using NLog.Targets;
    using NLog.Targets.Wrappers;
    using MivoRio.UploadService.Helpers;

    /// <summary>
    /// Logging set up from code: one log file under the local application data, at the level kept in
    /// the registry value LogLevel (ERROR, INFO or DEBUG; ERROR when missing).
    /// </summary>
    internal static class NLogExtensions
    {
        private const string LogSubfolderName = @"Zentevik Speech\MivoRio Upload Client\Logs";
        private const string LogLevelValueName = "LogLevel";
        private const string DefaultLogLevel = "ERROR";

        private static string LogFilePath;
        private static LoggingRule FileRule;

        public static void Init()
        {
            string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LogSubfolderName);
            LogFilePath = Path.Combine(logDir, "UploadService.log");

            // The file rolls over above 10 MiB (10,485,760 bytes), and at most two archives are
            // kept besides the current file.
            var fileTarget = new FileTarget("file")
            {
                FileName = LogFilePath,
                Layout = "${longdate} ${level:uppercase=true} [${threadid}] ${logger} ${message} ${exception:format=tostring}",
                ArchiveAboveSize = 10 * 1024 * 1024,
                MaxArchiveFiles = 2,
            };
            var config = new LoggingConfiguration();
            // Entries are written on a background thread; LogManager.Shutdown, called by App on
            // exit, flushes those still queued.
            config.AddTarget(new AsyncTargetWrapper("asyncFile", fileTarget));
            // Stored so that ChangeLogLevel can change the levels of this same rule.
            FileRule = new LoggingRule("*", GetLevel(RegistryHelper.GetValue(LogLevelValueName, DefaultLogLevel)), LogLevel.Fatal, config.FindTargetByName("asyncFile"));
            config.LoggingRules.Add(FileRule);
            LogManager.Configuration = config;
        }

        /// <summary>
        /// Keeps the new level in the registry and applies it at once.
        /// </summary>
        public static void ChangeLogLevel(string level)
        {
            RegistryHelper.SetValue(LogLevelValueName, level);
            // Before Init there is no rule, so the level is only stored and Init reads it later.
            if (FileRule == null)
                return;
            FileRule.SetLoggingLevels(GetLevel(level), LogLevel.Fatal);
            // Needed so that loggers already created pick up the new levels.
            LogManager.ReconfigExistingLoggers();
        }

        public static string GetCurrentLogFilePath()
        {
            return LogFilePath;
        }

        private static LogLevel GetLevel(string level)
        {
            try
            {
                return LogLevel.FromString(level);
            }
            catch (ArgumentException)
            {
                // A level name that NLog does not know throws ArgumentException and falls back to
                // ERROR.
                return LogLevel.FromString(DefaultLogLevel);
            }
        }

        /// <summary>
        /// Logs entering the calling method, with its arguments.
        /// </summary>
        public static void Enter(this ILogger logger, params object[] args)
        {
            // Skips the stack walk and the argument join unless Debug is enabled.
            if (logger == null || !logger.IsDebugEnabled)
                return;
            // Frame 1 is the caller of Enter, the method being logged, and null arguments print as
            // "null"; for example, Enter("EU") inside GetByRegionCode logs "ENTER
            // GetByRegionCode(EU)".
            logger.Debug("ENTER {0}({1})", new StackFrame(1).GetMethod()?.Name, string.Join(", ", args.Select(a => a ?? "null")));
        }

        /// <summary>
        /// Keeps the arguments for a following Enter().
        /// </summary>
        public static LoggerArgs Args(this ILogger logger, params object[] args)
        {
            return new LoggerArgs(logger, args);
        }

        public static void Exception(this ILogger logger, Exception exception, string message = null)
        {
            logger.Error(exception, message ?? exception.Message);
        }

        internal struct LoggerArgs
        {
            private ILogger Logger;
            private object[] Arguments;

            public LoggerArgs(ILogger logger, object[] args)
            {
                Logger = logger;
                Arguments = args;
            }

            public void Enter()
            {
                if (Logger == null || !Logger.IsDebugEnabled)
                    return;
                // Frame 1 here is the method that called Args(...).Enter().
                Logger.Debug("ENTER {0}({1})", new StackFrame(1).GetMethod()?.Name, string.Join(", ", Arguments.Select(a => a ?? "null")));
            }
        }
    }
}
