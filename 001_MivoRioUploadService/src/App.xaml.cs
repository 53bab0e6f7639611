namespace MivoRio.UploadService
{
    using System.Windows;
    using NLog;
    using MivoRio.UploadService.Client;
    using MivoRio.UploadService.Device;
    using MivoRio.UploadService.Lib;
    using MivoRio.UploadService.UI;

    /// <summary>
    /// Tray program: no visible main window. The hidden window owns the dialogs and receives the
    /// system's messages; when it closes (session end, WM_CLOSE) the program shuts down in order.
    /// </summary>
    public partial class App : Application
    {
        private static ILogger logger;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            NLogExtensions.Init();
            logger = LogManager.GetCurrentClassLogger();
            logger.Info("upload service starting");

            Configuration.LoadAll();

            var hiddenWindow = new HiddenWindow("pack://application:,,,/Resources/UploadService.ico");
            this.MainWindow = hiddenWindow;
            hiddenWindow.Create();

            NotificationAreaUI.I.Init();
            DPMHandler.I.Init();
            ManualPathHandler.I.Init();
            ConnectionCodeUpdater.I.Start();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            logger.Info("upload service stopping");

            ConnectionCodeUpdater.I.Stop();
            ManualPathHandler.I.Stop();
            DPMHandler.I.Close();
            DPMHandler.Dispose();
            NotificationAreaUI.I.Close();

            LogManager.Shutdown();
        }
    }
}
