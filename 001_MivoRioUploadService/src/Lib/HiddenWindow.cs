/*
 * A zero-size, borderless WPF window that stays hidden, so it owns a native handle without
 * appearing on screen or in the taskbar. Create shows and then hides it to force that handle into
 * existence; this raises OnSourceInitialized, which installs a message hook. The hook only logs
 * session-end and close messages. It returns zero and never sets handled, so WPF still processes
 * every message as usual.
 */
namespace MivoRio.UploadService.Lib
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;
    using NLog;

    /// <summary>
    /// Implements a hidden window to receive windows messages
    /// </summary>
    class HiddenWindow : Window
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private Uri _IconUri;

        private const uint WM_ENDSESSION = 0x0016;
        private const uint WM_CLOSE = 0x0010;

        public HiddenWindow(string iconResourcePath)
        {
            this._IconUri = new Uri(iconResourcePath, UriKind.RelativeOrAbsolute);
        }

        public void Create()
        {
            logger.Enter();

            this.WindowState = WindowState.Normal;
            this.ShowInTaskbar = false;
            this.Width = Height = 0;
            this.WindowStyle = WindowStyle.None;

            this.Icon = new BitmapImage(this._IconUri);

            // Showing and then hiding creates the native handle, which is what triggers
            // OnSourceInitialized, and leaves the window invisible.
            this.Show();
            this.Hide();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            logger.Enter();

            // register message hook
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (msg == WM_ENDSESSION)
                {
                    logger.Info("HiddenWindow.WndProc/WM_ENDSESSION");
                }

                if (msg == WM_CLOSE)
                {
                    logger.Info("HiddenWindow.WndProc/WM_CLOSE");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so that none escapes into native message
                // dispatch.
                logger.Exception(ex);
            }

            return IntPtr.Zero;
        }
    }
}
