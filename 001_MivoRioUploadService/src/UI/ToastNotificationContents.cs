namespace MivoRio.UploadService.UI
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using MivoRio.UploadService.Device;
    using MivoRio.UploadService.Helpers;

    /// <summary>
    /// Toast content for an error; the toast window shows it with its own DataTemplate.
    /// </summary>
    internal class ToastNotificationErrorContent
    {
        public ToastNotificationErrorContent(Exception error)
        {
            Message = error.GetFormattedMessage();
        }

        public string Message { get; }
    }

    /// <summary>
    /// Toast content asking the user to log in to the web access first.
    /// </summary>
    internal class ToastNotificationLoginContent
    {
        public string Message => Properties.Resources.UploadNotification_LoginMessage;
    }

    /// <summary>
    /// Toast content at the end of an upload run: how many dictations went up, and the run's issues.
    /// </summary>
    internal class ToastNotificationUploadResultContent
    {
        public ToastNotificationUploadResultContent(int uploadedDictationCount, ConcurrentBag<UploadErrorInfo> errors)
        {
            UploadedCountMessage = string.Format(Properties.Resources.UploadNotification_UploadedCountMessage, uploadedDictationCount);
            Errors = errors.OrderBy(e => e.CreationTime).ToArray();
        }

        public string UploadedCountMessage { get; }
        public UploadErrorInfo[] Errors { get; }
        public bool HasErrors => Errors.Any();
    }
}
