/*
 * Runs a delegate repeatedly until it succeeds, a retry count is exceeded, a time budget is
 * exceeded, or a caller-supplied predicate rejects the exception. The constructors pick the
 * limits: a count of -1 means no count limit, and a zero MaxTime means no time limit.
 * DoActionWithRetry leaves the figures of its latest call in the public fields NumOfRetries and
 * Time. After every pause it adds IncrementMilliseconds to RetryMilliseconds, so the delay grows
 * and carries over into later calls on the same instance. LogWhen chooses whether every failure is
 * logged or only the final one.
 */
using Web.Logging;
using System;
using System.Threading;

namespace CyteTro.Service.Web.Common.Helpers
{
    public enum LogWhen
    {
        /// <summary>
        /// Each failed attempt's exception is logged before the retry decision.
        /// </summary>
        Always,
        /// <summary>
        /// The exception is logged once, only when the retry count is exhausted; the retry notices
        /// are still logged.
        /// </summary>
        OnlyLastError
    }

    public class TaskHelper
    {
        public TaskHelper()
        {
            // Five retries means up to six attempts; with no logger and MaxTime zero, only the
            // count limit applies.
            MaxRetryCount = 5;
            RetryMilliseconds = 1000;
        }

        public TaskHelper(ILogger logger, TimeSpan maxTime)
        {
            Logger = logger;
            MaxTime = maxTime;
            // -1 removes the count limit, so only MaxTime ends the loop. RetryMilliseconds stays 0
            // unless a chained constructor sets it, so attempts run back to back with
            // Thread.Sleep(0) between them.
            MaxRetryCount = -1;
        }

        public TaskHelper(ILogger logger, TimeSpan maxTime, int retryMilliseconds)
            : this(logger, maxTime)
        {
            RetryMilliseconds = retryMilliseconds;
        }

        public TaskHelper(ILogger logger, TimeSpan maxTime, int retryMilliseconds, int maxRetryCount)
            : this(logger, maxTime, retryMilliseconds)
        {
            MaxRetryCount = maxRetryCount;
        }

        /// <summary>
        /// MaxTime stays zero here, so only the count limit applies.
        /// </summary>
        public TaskHelper(ILogger logger, int maxRetryCount, int retryMilliseconds)
        {
            Logger = logger;
            MaxRetryCount = maxRetryCount;
            RetryMilliseconds = retryMilliseconds;
        }

        public TaskHelper(ILogger logger, int maxRetryCount, int retryMilliseconds, int incrementMilliseconds)
            : this(logger, maxRetryCount, retryMilliseconds)
        {
            // Growth is linear: with 1000 and 500 the pauses are 1000, 1500 and 2000 ms.
            IncrementMilliseconds = incrementMilliseconds;
        }

        public ILogger Logger;

        public int MaxRetryCount;
        public int RetryMilliseconds;
        public int IncrementMilliseconds;
        /// <summary>
        /// Static, so setting it false skips pauses and delay growth for every instance at once.
        /// </summary>
        public static bool Sleep = true;

        public int NumOfRetries;
        public TimeSpan Time;
        public TimeSpan MaxTime;

        /// <summary>
        /// With 0, the first failure makes NumOfRetries 1 &gt; 0 and is rethrown, so the action
        /// runs once.
        /// </summary>
        public virtual void DisableRetry()
        {
            MaxRetryCount = 0;
        }

        /// <summary>
        /// Returns the action's result, or rethrows the last exception with its stack intact. After
        /// a failure the checks run in this order: time budget, predicate, count. A failure past
        /// MaxTime is therefore rethrown even when retriable.
        /// </summary>
        public virtual T DoActionWithRetry<T>(Func<T> action, string actionName = "", bool logSuccess = false, LogWhen logWhen = LogWhen.Always, Func<Exception, bool> isExceptionRetriable = null)
        {
            var actionNameMessage = string.IsNullOrEmpty(actionName) ? "" : actionName + ": ";
            NumOfRetries = 0;
            DateTime startTime = DateTime.UtcNow;

            while (true)
            {
                try
                {
                    T returnValue = action.Invoke();

                    Time = DateTime.UtcNow - startTime;
                    // Success is logged only with logSuccess set, a logger present and a non-empty
                    // actionName.
                    if (logSuccess && Logger != null && !string.IsNullOrEmpty(actionName))
                    {
                        if (NumOfRetries == 0)
                        {
                            Logger.Info(actionNameMessage + "SUCCEEDED in " + Time.ToString());
                        }
                        else if (NumOfRetries == 1)
                        {
                            Logger.Info(actionNameMessage + "SUCCEEDED with 1 retry in " + Time.ToString());
                        }
                        else
                        {
                            Logger.Info(actionNameMessage + "SUCCEEDED with " + NumOfRetries.ToString() + " retries in " + Time.ToString());
                        }
                    }

                    return returnValue;
                }
                catch (Exception ex)
                {
                    Time = DateTime.UtcNow - startTime;
                    // Checked only after an attempt fails, so an attempt that began before the
                    // limit runs to its end. The pause is not capped either, so the total can
                    // exceed MaxTime by a pause plus an attempt.
                    if (MaxTime != TimeSpan.Zero && Time > MaxTime)
                    {
                        if (Logger != null)
                        {
                            Logger.Error(actionNameMessage + "Max time (" + MaxTime.ToString() + ") is exceeded: " + ex);
                        }
                        throw;
                    }

                    if (isExceptionRetriable != null && !isExceptionRetriable(ex))
                    {
                        if (Logger != null)
                        {
                            Logger.Debug(actionNameMessage + "Exception is not retriable (" + Time.ToString() + "): " + ex, false, false);
                        }
                        throw;
                    }

                    NumOfRetries++;

                    if (Logger != null && logWhen == LogWhen.Always)
                    {
                        Logger.Error(ex);
                    }
                    // With MaxRetryCount 5, the sixth failure makes NumOfRetries 6 > 5, so six
                    // attempts run in total. Any negative value other than -1 rethrows on the
                    // first failure.
                    if (MaxRetryCount != -1 && NumOfRetries > MaxRetryCount)
                    {
                        if (Logger != null)
                        {
                            if (logWhen == LogWhen.OnlyLastError)
                            {
                                Logger.Error(ex);
                            }
                            Logger.Error(actionNameMessage + "Max number of retries (" + MaxRetryCount.ToString() + ") has been reached in " + Time.ToString() + ": " + ex);
                        }
                        throw;
                    }

                    if (Sleep)
                    {
                        Thread.Sleep(RetryMilliseconds);
                        RetryMilliseconds += IncrementMilliseconds;
                    }

                    if (Logger != null)
                    {
                        // -1 (unlimited) and 0 both fall to the shorter message, which has no
                        // total.
                        if (MaxRetryCount > 0)
                        {
                            Logger.Error(actionNameMessage + "Retrying " + NumOfRetries.ToString() + "/" + MaxRetryCount.ToString() + " at " + Time.ToString());
                        }
                        else
                        {
                            Logger.Error(actionNameMessage + "Retrying " + NumOfRetries.ToString() + " at " + Time.ToString());
                        }
                    }
                }
            }
        }
    }
}
