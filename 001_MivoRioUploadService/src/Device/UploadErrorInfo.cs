/*
 * Holds one entry of the upload error list: a severity, a message, an optional file path and the
 * local time it was created. The factory methods cover per-file and run-wide entries, and an
 * exception is always turned into an Error entry through ExceptionHelper. The three Visibility
 * properties let the list show exactly one icon matching the severity.
 */
namespace MivoRio.UploadService.Device
{
	using System;
	using System.Windows;

	using MivoRio.UploadService.Helpers;

	using NLog;

	internal class UploadErrorInfo
	{
		private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

		public static UploadErrorInfo CreateForPath(string filePath, System.Exception error)
		{ return new UploadErrorInfo(filePath, IssueType.Error, ExceptionHelper.GetFormattedMessage(error)); }

		public static UploadErrorInfo CreateForPath(string filePath, IssueType type, string message)
		{ return new UploadErrorInfo(filePath, type, message); }

		/// <summary>
		/// No file path, for failures that concern the whole run rather than one file.
		/// </summary>
		public static UploadErrorInfo CreateFromError(System.Exception error)
		{ return new UploadErrorInfo(null, IssueType.Error, ExceptionHelper.GetFormattedMessage(error)); }

		public static UploadErrorInfo CreateFromMessage(IssueType type, string message)
		{ return new UploadErrorInfo(null, type, message); }

		public enum IssueType
		{
			Information,
			Warning,
			Error,
		}

		UploadErrorInfo(string filePath, IssueType type, string message)
		{
			this.CreationTime = DateTime.Now;
			this.FilePath = filePath;
			this.Type = type;
			this.Message = message;
			logger.Debug(() => $"{nameof(UploadErrorInfo)}: {nameof(this.CreationTime)}={this.CreationTime:yyyyMMdd HHmmss}; {nameof(FilePath)}='{this.FilePath}'; {nameof(Message)}='{this.Message}'");
		}

		public DateTime CreationTime { get; }
		/// <summary>
		/// General date and time format of the current culture.
		/// </summary>
		public string CreationTimeText { get { return CreationTime.ToString("G"); } }
		public string FilePath { get; }
		public IssueType Type { get; }
		public string Message { get; }
		/// <summary>
		/// Hidden still reserves the icon's layout space, unlike Collapsed.
		/// </summary>
		public Visibility ErrorIconVisibility => this.Type == IssueType.Error ? Visibility.Visible : Visibility.Hidden;
		public Visibility WarningIconVisibility => this.Type == IssueType.Warning ? Visibility.Visible : Visibility.Hidden;
		public Visibility InformationIconVisibility => this.Type == IssueType.Information ? Visibility.Visible : Visibility.Hidden;
	}
}
