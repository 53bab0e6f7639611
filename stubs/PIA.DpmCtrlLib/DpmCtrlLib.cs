// Stand-in for the recorder (dictation device) control library PIA.DpmCtrlLib, which can't be had.
// The recorder is not driven: its drive is a folder on disk, named by the appSetting "DeviceFolder" of the
// program's config (a relative path is taken from the program's folder; without the setting: "Device").
// The device is there (available, connected) while that folder exists; display symbols are written to the
// program's log (NLog).
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using NLog;

namespace PIA.DpmCtrlLib
{
	public enum dpmDeviceStatus
	{
		dpmDS_NotAvailable = 0,
		dpmDS_Available = 1
	}

	public enum dpmSymbols
	{
		dpmSymbolNone = 0,
		dpmSymbolRecognitionOk = 1,
		dpmSymbolRecognitionFailed = 2,
		dpmSymbolClearDisplay = 3
	}

	public delegate void DeviceConnectedEventHandler(int deviceId);

	public delegate void DeviceDisconnectedEventHandler(int deviceId);

	public partial interface IDPMDevice
	{
		/// <summary>The root of the device's drive, ending with a directory separator.</summary>
		string DriveLetter { get; }

		void DisplaySymbol(dpmSymbols symbol);
	}

	public partial interface IDPMControl
	{
		void Initialize(bool option);

		void Deinitialize();

		dpmDeviceStatus DeviceStatus { get; }

		IDPMDevice get_DPMDevice(int deviceId);
	}

	/// <summary>The control's events: a device was plugged in or pulled out.</summary>
	public partial interface DPMControlEvents
	{
		event DeviceConnectedEventHandler DeviceConnected;

		event DeviceDisconnectedEventHandler DeviceDisconnected;
	}

	public partial interface DPMControl : IDPMControl, DPMControlEvents
	{
	}

	public partial class DPMControlClass : DPMControl
	{
		public const string DeviceFolderSetting = "DeviceFolder";

		private static Logger logger = LogManager.GetCurrentClassLogger();

		private readonly object sync = new object();
		private Timer watchTimer;
		private bool connected;

		public event DeviceConnectedEventHandler DeviceConnected;

		public event DeviceDisconnectedEventHandler DeviceDisconnected;

		/// <summary>The folder standing for the device's drive.</summary>
		public static string DeviceFolder
		{
			get
			{
				string folder = ConfigurationManager.AppSettings[DeviceFolderSetting];
				if (string.IsNullOrEmpty(folder))
				{
					folder = "Device";
				}
				return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
			}
		}

		public dpmDeviceStatus DeviceStatus
		{
			get { return Directory.Exists(DeviceFolder) ? dpmDeviceStatus.dpmDS_Available : dpmDeviceStatus.dpmDS_NotAvailable; }
		}

		/// <summary>Starts watching the device folder (the option is not used here): its appearing and disappearing raise DeviceConnected and DeviceDisconnected.</summary>
		public void Initialize(bool option)
		{
			lock (sync)
			{
				if (watchTimer != null)
				{
					return;
				}
				logger.Info("Recorder device folder: " + DeviceFolder);
				connected = false;
				watchTimer = new Timer(_ => Watch(), null, 0, 1000);
			}
		}

		public void Deinitialize()
		{
			lock (sync)
			{
				if (watchTimer != null)
				{
					watchTimer.Dispose();
					watchTimer = null;
				}
			}
		}

		public IDPMDevice get_DPMDevice(int deviceId)
		{
			if (DeviceStatus != dpmDeviceStatus.dpmDS_Available)
			{
				throw new InvalidOperationException("No device " + deviceId + " is connected");
			}
			string root = DeviceFolder;
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return new DPMDevice(deviceId, root);
		}

		private void Watch()
		{
			bool available;
			lock (sync)
			{
				if (watchTimer == null)
				{
					return;
				}
				available = DeviceStatus == dpmDeviceStatus.dpmDS_Available;
				if (available == connected)
				{
					return;
				}
				connected = available;
			}
			if (available)
			{
				DeviceConnected?.Invoke(0);
			}
			else
			{
				DeviceDisconnected?.Invoke(0);
			}
		}
	}

	internal partial class DPMDevice : IDPMDevice
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		private readonly int deviceId;

		public DPMDevice(int deviceId, string driveLetter)
		{
			this.deviceId = deviceId;
			DriveLetter = driveLetter;
		}

		public string DriveLetter { get; private set; }

		public void DisplaySymbol(dpmSymbols symbol)
		{
			logger.Info("Recorder " + deviceId + " display: " + symbol);
		}
	}
}
