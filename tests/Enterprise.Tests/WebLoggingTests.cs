/*
 * Checks two logging paths. Logger output must reach the EnterpriseTrace log file, filtered by the
 * level an initializer function returns. FileLogStorage must keep stored items until a tick can
 * write them to a file that was locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Enterprise.ServiceCommon.Logging;
using Web.Logging;
using Web.Logging.ActivityLogging;
using Xunit;

namespace Enterprise.Tests
{
	public class WebLoggingTests
	{
		[Fact]
		public void LoggerWritesThroughEnterpriseTrace()
		{
			// GetTempFileName creates a new empty file, so the text found afterwards comes only
			// from this test.
			EnterpriseTrace.LogFile = Path.GetTempFileName();
			using (var logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
			{
				logger.Error("broken thing");
			}
			Assert.Contains("broken thing", File.ReadAllText(EnterpriseTrace.LogFile));

			// an environment at level Error keeps the debug lines out
			Logger.Initialize((type, id) => Tuple.Create(type, id, LogLevel.Error));
			try
			{
				using (var logger = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()))
				{
					logger.Debug("debug-only-5e1c");
					logger.Error("second broken thing");
				}
			}
			finally
			{
				// Initialize(null) runs in finally, so the Error-level lookup installed above is
				// replaced even when logging throws.
				Logger.Initialize(null);
			}
			Assert.Contains("second broken thing", File.ReadAllText(EnterpriseTrace.LogFile));
			Assert.DoesNotContain("debug-only-5e1c", File.ReadAllText(EnterpriseTrace.LogFile));
		}

		/// <summary>A storage on a plain file name (the current folder) writes its items once the file is no longer locked.</summary>
		[Fact]
		public void FileLogStorageWritesItsItemsAfterTheFileWasLocked()
		{
			string name = "activity-" + Guid.NewGuid().ToString("N") + ".log";
			try
			{
				var storage = new FileLogStorage(name);
				storage.StoreItems(new List<ActivityLogItem> { new ActivityLogItem("signed in") });
				Task tick;
				// An exclusive FileShare.None handle on the same name blocks the storage's write
				// while Tick runs on another thread for a second. The item must still reach the
				// file once the handle is disposed and Tick has been awaited.
				using (new FileStream(name, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					tick = Task.Run(() => storage.Tick());
					Thread.Sleep(1000);
				}
				tick.Wait();

				Assert.Equal("signed in", File.ReadAllText(name).Trim());
			}
			finally
			{
				File.Delete(name);
			}
		}
	}
}
