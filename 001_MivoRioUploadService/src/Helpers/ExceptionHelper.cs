/*
 * Extension helpers sort exceptions into cancellations and timeouts and build a short message from
 * them. An OperationCanceledException is found either directly or among the direct inner
 * exceptions of an AggregateException, and both IsTimeout and IsCancellation rely on that lookup.
 * Two further helpers open the current log file or select it in Explorer.
 */
namespace MivoRio.UploadService.Helpers
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading;
    using System.Diagnostics;
    using System.Reflection;
    using NLog;

    static class ExceptionHelper
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public static bool IsTimeout(this Exception ex, CancellationToken? cancellationToken)
        {
            var cancellations = GetCancellations(ex);

            if (!cancellations.Any())
            {
                return false;
            }

            // Without a caller token, any cancellation counts as a timeout.
            if (cancellationToken == null)
            {
                return true;
            }

            // A cancellation counts as a timeout only when it carries a different token from the
            // caller's: caller token A with an exception on token B gives true, while exceptions
            // that all carry A give false.
            return cancellations.Any(cancellationEx => cancellationEx.CancellationToken != cancellationToken);
        }

        public static bool IsCancellation(this Exception ex)
        {
            return GetCancellations(ex).Any();
        }

        private static IEnumerable<OperationCanceledException> GetCancellations(this Exception ex)
        {
            var cancellationEx = ex as OperationCanceledException;
            if (cancellationEx != null)
            {
                return new[] { cancellationEx };
            }

            var aggregateEx = ex as AggregateException;
            if (aggregateEx?.InnerException != null)
            {
                // Only the direct inner exceptions are checked, so an AggregateException nested
                // inside another one is not searched.
                return aggregateEx.InnerExceptions.OfType<OperationCanceledException>();
            }

            return Enumerable.Empty<OperationCanceledException>();
        }

        public static string GetFormattedMessage(this Exception ex)
        {
            var aggregateEx = ex as AggregateException;
            if (aggregateEx != null)
            {
                // Only the first inner exception is formatted; an empty aggregate yields null and
                // so an empty string.
                ex = aggregateEx.InnerExceptions.FirstOrDefault();
            }

            var invokeEx = ex as TargetInvocationException;
            if (invokeEx != null)
            {
                ex = invokeEx.InnerException;
            }

            if (ex == null)
            {
                return string.Empty;
            }

            // For example, a TimeoutException with the message "Timed out" gives "Timed out
            // (System.TimeoutException)".
            return $"{ex.Message} ({ex.GetType()})";
        }

        public static void OpenLogFile()
        {
            logger.Enter();

            Process.Start(NLogExtensions.GetCurrentLogFilePath());
        }

        public static void OpenLogFolder()
        {
            logger.Enter();

            // The /select switch opens the folder with the log file highlighted, and the quotes
            // keep paths that contain spaces intact.
            Process.Start("explorer.exe", @"/select,""" + NLogExtensions.GetCurrentLogFilePath() + @"""");
        }
    }
}
