/*
 * Connects a dictation recorder control library to the upload session. Init creates the single
 * Control, attaches connect and disconnect handlers that re-post each event onto the
 * synchronization context captured at that moment, and then initializes the control. A connect
 * wraps the device in a DPMSourceDevice and starts a new upload, and a disconnect cancels the
 * current one; both are skipped while a manual dictation search path is configured. When an upload
 * reports that it finished, the wrapper shows a success or failure symbol on the device and clears
 * the display five seconds later.
 */
namespace MivoRio.UploadService.Device
{
    using System;
    using System.Runtime.InteropServices;
    using NLog;
    using PIA.DpmCtrlLib;
    using static MivoRio.UploadService.Client.Configuration;

    class DPMHandler
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public static DPMHandler I { get; } = new DPMHandler();

        private DPMControl Control;

        [DllImport("DPMCtrl.dll")]
        public static extern void Dispose();

        /// <summary>
        /// Creates the device control and watches for recorders; the events are handled on the
        /// thread that called Init (the UI thread), where a session may open its dialogs.
        /// </summary>
        public void Init()
        {
            logger.Enter();

            // The captured context is used by both handlers, so Init must run on a thread that has
            // a synchronization context.
            var context = System.Threading.SynchronizationContext.Current;
            Control = new DPMControlClass();
            Control.DeviceConnected += (deviceId) => context.Post(_ => DeviceConnected(deviceId), null);
            Control.DeviceDisconnected += (deviceId) => context.Post(_ => DeviceDisconnected(deviceId), null);
            Control.Initialize(false);
        }

        public void Close()
        {
            logger.Enter();

            // The null-conditional call makes Close do nothing if Init never ran.
            Control?.Deinitialize();
        }

        private void DeviceConnected(int deviceId)
        {
            logger.Enter();

            // A non-empty manual path disables device handling, so a recorder neither starts nor
            // cancels a session.
            if (!String.IsNullOrEmpty(Application.ManualDictationSearchPath))
            {
                logger.Info($"DPM device is ignored because manual path is configured");
                return;
            }

            var device = Control.get_DPMDevice(deviceId);
            device.DisplaySymbol(default(dpmSymbols));

            // The device's drive letter becomes the RootPath of the source handed to the new
            // upload session.
            FileUploadSession.StartNewUpload(new DPMSourceDevice(device));
        }

        private void DeviceDisconnected(int deviceId)
        {
            logger.Enter();

            if (!String.IsNullOrEmpty(Application.ManualDictationSearchPath))
            {
                logger.Info($"DPM device is ignored because manual path is configured");
                return;
            }

            // Cancels whichever session is current; the deviceId of the removed recorder is not
            // checked.
            FileUploadSession.CancelCurrent();
        }

        internal class DPMSourceDevice : ISourceDevice
        {
            private static ILogger logger = LogManager.GetCurrentClassLogger();
            private IDPMDevice Device;

            public DPMSourceDevice(IDPMDevice device)
            {
                this.Device = device;
            }

            public string RootPath => this.Device.DriveLetter;

            public void UploadFinished(bool successful)
            {
                logger.Enter(successful);

                try
                {
                    this.Device.DisplaySymbol(
                        successful
                            ? dpmSymbols.dpmSymbolRecognitionOk
                            : dpmSymbols.dpmSymbolRecognitionFailed);

                    // After 5000 ms the display is cleared on the caller's synchronization
                    // context; if the caller has none, FromCurrentSynchronizationContext throws,
                    // and the outer catch logs that exception.
                    System.Threading.Tasks.Task.Delay(5000).ContinueWith((_) =>
                        {
                            try
                            {
                                this.Device.DisplaySymbol(dpmSymbols.dpmSymbolClearDisplay);
                            }
                            catch (Exception ex)
                            {
                                // Errors while clearing the display are logged here and not
                                // rethrown.
                                logger.Exception(ex);
                            }
                        }, 
                        System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                }
                catch (Exception ex)
                {
                    logger.Exception(ex);
                }
            }
        }
    }
}
