/*
 * Keeps one process-wide server that initializes the DPM control and hosts the file service over
 * plain HTTP on the loopback address. Start requires a fresh state, creates and initializes the
 * control, and then tries ports 18080 to 18089 in order until one opens. Stop closes the host and
 * deinitializes the control, logging failures instead of throwing them. The file service reads the
 * control through Instance.
 */
using NLog;

using PIA.DpmCtrlLib;

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace MivoRio.LocalService
{
    internal class Server
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private static Server _instance;

        private WebServiceHost _WebServiceHost;

        /// <summary>
        /// Pattern: http://127.0.0.1:18080/CheckService/1.54.3.54/myRequestId000001
        /// </summary>
        private string baseUrl = "http://127.0.0.1:{port}/";

        /// <summary>
        /// These are the candidate ports in trial order. Because currentPort starts at -1, IndexOf
        /// returns -1 and the first attempt uses index 0.
        /// </summary>
        private int[] ports = new int[] { 18080, 18081, 18082, 18083, 18084, 18085, 18086, 18087, 18088, 18089 };

        private int currentPort = -1;

        /// <summary>
        /// The constructor stores itself in _instance, so only the first access creates a Server
        /// and later accesses return that same object.
        /// </summary>
        public static Server Instance
        {
            get { return _instance ?? new Server(); }
        }

        public IDPMControl DPMControl { get; private set; }

        private Server()
        {
            _instance = this;
        }

        public void Start()
        {
            logger.Info("Starting");
            try
            {
                // Together these guards make a second Start without a Stop fail, instead of
                // replacing a live host or control.
                if (_WebServiceHost != null)
                {
                    logger.Error("_WebServiceHost != null");
                    throw new InvalidOperationException("_WebServiceHost != null");
                }
                if (DPMControl != null)
                {
                    logger.Error("DPMControl != null");
                    throw new InvalidOperationException("DPMControl != null");
                }
                DPMControl = new DPMControlClass();
                DPMControl.Initialize(false);

                if (!TryNextPort())
                {
                    throw new InvalidOperationException("No port could be opened");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw;
            }
        }

        public void Stop()
        {
            logger.Info("Stopping");
            try
            {
                // Clearing the host after closing it lets a later Start pass its guard. If this
                // step fails, the failure is logged and the control is still deinitialized.
                if (_WebServiceHost.State != CommunicationState.Closed)
                    _WebServiceHost.Close();
                _WebServiceHost = null;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Closing service host has failed");
            }
            try
            {
                if (DPMControl != null)
                {
                    DPMControl.Deinitialize();
                    DPMControl = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "DPMControl Deinitialize has failed");
            }
            logger.Info("Stopped");
        }

        private bool TryNextPort()
        {
            // Advances to the port after currentPort, and gives up once currentPort is the last
            // entry (18089). On failure the method calls itself for the next port; for example, if
            // 18080 is busy, 18081 is tried.
            int currentPortIndex = Array.IndexOf(ports, currentPort);
            if (currentPortIndex == ports.Length - 1)
            {
                logger.Error("No more ports available");
                return false;
            }
            currentPort = ports[currentPortIndex + 1];
            try
            {
                WebHttpBinding binding = new WebHttpBinding(WebHttpSecurityMode.None);
                binding.AllowCookies = true;
                binding.CrossDomainScriptAccessEnabled = true;

                string url = baseUrl.Replace("{port}", currentPort.ToString());
                _WebServiceHost = new WebServiceHost(typeof(MivoRioLocalFileService), new Uri(url));
                _WebServiceHost.AddServiceEndpoint(typeof(IMivoRioLocalFileService), binding, "");
                _WebServiceHost.Open();
                logger.Info("Service has started on " + url);
                return true;
            }
            catch (Exception ex)
            {
                logger.Warn(ex, "Testing port " + currentPort + " has failed");
                return TryNextPort();
            }
        }
    }
}
