/*
 * Storage back ends receive merged activity items through StoreItems. FileLogStorage buffers them
 * in memory under a lock. Once Init starts its timer, every LogTimerInterval milliseconds it swaps
 * the buffer for an empty one, groups the items by table name, and appends each item's ToString
 * text (its message) to a single file. Nothing reaches the file until Init has been called. Write
 * failures of type IOException are retried; any other failure, or a final IOException, is logged
 * through Logger.
 */
#pragma warning disable CA1508

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;

namespace Web.Logging.ActivityLogging
{
	public abstract class LogStorageBase
	{
		protected LogStorageBase()
		{
		}

		public abstract void StoreItems(List<ActivityLogItem> logItems);

		public abstract void Init();
	}

	public class DummyLogStorage : LogStorageBase
	{
		public override void StoreItems(List<ActivityLogItem> logItems)
		{
		}

		public override void Init()
		{
		}
	}

	public class FileLogStorage : LogStorageBase
	{
		public List<ActivityLogItem> _logItems;
		private string _fileName;
		/// <summary>
		/// The lock is static, so it is shared by every instance even though each instance has its
		/// own list.
		/// </summary>
		private static object _logItemsLock = new object();
		private System.Timers.Timer _timer;
		private const int RetryCount = 10;
		private const double RetrySleepSeconds = 5;

		public FileLogStorage(string fileName)
		{
			_logItems = new List<ActivityLogItem>();
			_fileName = fileName;

			var directory = Path.GetDirectoryName(_fileName);
			// GetDirectoryName yields null for a root path and "" for a plain file name; both
			// mean a folder that is already there.
			if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
		}

		public static string GetLogFileName(string prefix)
		{
			// Uses local time to the second, so two calls with the same prefix in the same second
			// return the same name.
			return Path.Combine(Path.GetTempPath(), prefix + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
		}

		public override void StoreItems(List<ActivityLogItem> logItems)
		{
			lock (_logItemsLock)
			{
				_logItems.AddRange(logItems);
			}
		}

		public override void Init()
		{
			_timer = new System.Timers.Timer()
			{
				Interval = Constants.LogTimerInterval,
				AutoReset = true
			};
			_timer.Elapsed += (s, a) =>
			{
				// The timer is paused during Tick so that a slow tick (retries can wait up to 45
				// seconds) never overlaps the next Elapsed event.
				_timer.Stop();
				Tick();
				_timer.Start();
			};
			_timer.Start();
		}

		public virtual void Tick()
		{
			try
			{
				// Copy _logItems and empty list.
				var emptyList = new List<ActivityLogItem>();
				List<ActivityLogItem> logItems;
				lock (_logItemsLock)
				{
					// After the swap, StoreItems adds to the new empty list, and this tick owns
					// the old one alone.
					logItems = Interlocked.Exchange(ref _logItems, emptyList);
				}

				var groupedByTableName =
					logItems
					.GroupBy(logItem => logItem.GetTableName())
					.Select(g => new { TableName = g.Key, LogItems = g });

				// try to transfer each group
				foreach (var group in groupedByTableName)
				{
					// Groups only decide the order of writing; every group goes to the same file.
					var listInProcess = group.LogItems.ToList();
					// A failed write (the file locked, say) is tried again RetryCount times in all,
					// RetrySleepSeconds apart, so the swapped-out items aren't lost at once.
					for (int attempt = 1; ; attempt++)
					{
						try
						{
							TransferLogsToStorage(listInProcess);
							break;
						}
						catch (IOException) when (attempt < RetryCount)
						{
							// With 10 attempts there are at most 9 waits of 5 seconds. The 10th
							// IOException skips this filter and reaches the outer catch, which
							// stops the rest of this tick's groups. Each retry writes the group
							// again from its first item.
							Thread.Sleep(TimeSpan.FromSeconds(RetrySleepSeconds));
						}
					}
				}
			}
			catch (Exception e)
			{
				using (Logger logger = Logger.GetLogger(MethodBase.GetCurrentMethod()))
				{
					logger.Error(e);
				}
			}
		}

		public virtual void TransferLogsToStorage(List<ActivityLogItem> logItems)
		{
			try
			{
				if (logItems == null || logItems.Count == 0)
				{
					return;
				}

				var tableName = logItems[0].GetTableName();
				var subList = new List<ActivityLogItem>();

				foreach (var logItem in logItems)
				{
					subList.Add(logItem);
					// Full batches of 100 share one open file; the remainder below opens the file
					// once per item.
					if (subList.Count == Constants.MaxLogItemQuantityPerBatch)
					{
						using (StreamWriter w = File.AppendText(_fileName))
						{
							foreach (var item in subList)
							{
								w.WriteLine(item.ToString());
							}
						}
						subList.Clear();
					}
				}

				if (subList.Count > 0)
				{
					foreach (var item in subList)
					{
						using (StreamWriter w = File.AppendText(_fileName))
						{
							w.WriteLine(item.ToString());
						}
					}
        }
      }
      catch (Exception)
			{
				throw;
			}
    }
  }
}
