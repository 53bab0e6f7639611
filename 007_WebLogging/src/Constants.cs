/*
 * Shared constants for table names, batch and timer sizes, timestamp format and the labels used in
 * formatted exception text.
 */
#pragma warning disable CA1050, CA1707

namespace Web.Logging
{
	public class Constants
	{
		public static string CyteTroAccountConnectionString;
		internal const string SEUserLogTablePrefix = "SEUserLog";
		internal const string SESubsLogTablePrefix = "SESubsLog";
		internal const string SEBrokerServiceLogTableName = "SEBrokerServiceLog";
		internal const string SEHealthScannerLogTableName = "SEHealthScannerLog";
		internal const string SENDEVHistoryLogTableName = "SENDEVHistoryLogByNDEVJobID";
		internal const string NDEVQueueProcessorWorkerLogTableName = "NDEVQueueProcessorWorkerLog";

		/// <summary>
		/// FileLogStorage writes full batches of this many items through one open file.
		/// </summary>
		internal const int MaxLogItemQuantityPerBatch = 100;
		public const string DefaultDiagnosticsLevelSettingName = "Diagnostics.Level";
		internal const int LogLevelProviderInterval = 50;
		/// <summary>
		/// Timer period of FileLogStorage, 5000 ms.
		/// </summary>
		internal const int LogTimerInterval = 5 * 1000; // milliseconds
		/// <summary>
		/// Fixed-width and zero-padded, so comparing the strings orders them by time. The seven
		/// fraction digits give 100-nanosecond precision.
		/// </summary>
		internal const string LogDateTimeFormat = "yyyy-MM-dd HH:mm:ss,fffffff"; // do not use time zone information so that sorting is more convenient

		internal const string MethodMessageSeparator = " : ";
		internal const string ExceptionDescriptionStarter = "EXCEPTION: ";
		internal const string InnerExceptionDescriptionStarter = "INNER EXCEPTION: ";
		internal const string ExceptionMessageMemberName = "Message: ";
		internal const string ExceptionDataMemberName = "Data: ";
		internal const string ExceptionTargetSiteMemberName = "TargetSite: ";
		internal const string ExceptionHelpLinkMemberName = "HelpLink: ";
		internal const string ExceptionSourceMemberName = "Source: ";
		internal const string ExceptionStackTraceMemberName = "StackTrace: ";
		/// <summary>
		/// Printed in place of a null member in formatted exception text.
		/// </summary>
		internal const string NullText = "NULL";
		/// <summary>
		/// Joins the timestamp and the Guid in ActivityLogEntity.RowKey.
		/// </summary>
		internal const string TableStorageRowKeySeparator = "_";
		/// <summary>
		/// Written on its own line between messages merged by Flush.
		/// </summary>
		public const string ActivityLogItemSeparator = "--------------------------";
	}
}
