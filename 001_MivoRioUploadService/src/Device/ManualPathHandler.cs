/*
 * Polls a configured folder once a second on a background thread and treats it like a connected
 * device. When the folder becomes accessible an upload from it is started, and when it stops being
 * accessible the current upload is cancelled. Only transitions trigger action, tracked in
 * wasAccessibleLastTime, so a folder that stays present starts one upload, not one per poll. Init
 * must run before Stop, which signals the loop and waits for the thread to end.
 */
using NLog;
using MivoRio.UploadService.Client;
using System;
using System.IO;
using System.Threading;

namespace MivoRio.UploadService.Device
{
	class ManualPathHandler
	{		
		public static ManualPathHandler I { get; } = new ManualPathHandler();
		static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
		private bool wasAccessibleLastTime = false;
		private ManualResetEvent abortEvent = new ManualResetEvent(false);
		private Thread manualPathPoll = null;

		public void Init()
		{
			manualPathPoll = new Thread(() =>
			{
				// WaitOne returns false after the one-second timeout and true once Stop sets the
				// event, which ends the loop. A poll exception is logged and polling continues.
				while (!abortEvent.WaitOne(1000))
				{
					try
					{
						ManualPathPoll();
					}
					catch (Exception ex)
					{
						logger.Error(ex);
					}
				}
			});
			manualPathPoll.Name = "manualPathPoll";
			manualPathPoll.IsBackground = true;
			manualPathPoll.Start();
		}

		public void Stop()
		{
			abortEvent.Set();
			manualPathPoll.Join();
		}

		void ManualPathPoll()
		{
			if (isPathAccessible(Configuration.Application.ManualDictationSearchPath))
			{
				if (!wasAccessibleLastTime)
					DeviceConnected();
			}
			else
			{
				if (wasAccessibleLastTime)
					DeviceDisconnected();
			}
		}

		private void DeviceDisconnected()
		{
			logger.Enter();
			wasAccessibleLastTime = false;
			FileUploadSession.CancelCurrent();
		}

		private void DeviceConnected()
		{
			logger.Enter();
			// The flag is set before StartNewUpload, so a refused or failed start is not repeated
			// on the next poll.
			wasAccessibleLastTime = true;
			FileUploadSession.StartNewUpload(new ManualPathSourceDevice(Configuration.Application.ManualDictationSearchPath));
		}

		private static bool isPathAccessible(string sPath)
		{
			if (String.IsNullOrEmpty(sPath)) return false;

			DirectoryInfo dirInfo = new DirectoryInfo(sPath);

			try
			{
				var attribs = dirInfo.Attributes;    // this line makes the drive accessible
			}
			catch
			{
				// An exception while reading the attributes counts as not accessible.
				return false;
			}

			return dirInfo.Exists;
		}

		internal class ManualPathSourceDevice : ISourceDevice
		{
			static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

			public ManualPathSourceDevice(string manualPath)
			{
				this.RootPath = manualPath;
			}
			public string RootPath { get; }

			public void UploadFinished(bool successful)
			{
				// Only logs the result.
				logger.Enter(successful);
			}
		}
	}

}
