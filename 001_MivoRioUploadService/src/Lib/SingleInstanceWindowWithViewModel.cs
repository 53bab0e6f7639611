/*
 * Keeps at most one window of the given type open per manager, with a freshly created view model
 * as its data context. On the first call, Show creates the window, wires its events, makes it
 * owned by the application's main window, shows it and returns true. While that window is still
 * open, Show returns false and flashes the window instead. Window_Closed drops the reference, so
 * the next Show builds a new window and a new view model. Window_Activated stops any flashing.
 */
namespace MivoRio.UploadService.Lib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using NLog;

    /// <summary>
    /// Implements a single instance window manager
    /// </summary>
    class SingleInstanceWindow<WINDOWTYPE, VIEWMODELTYPE> where WINDOWTYPE : WindowBase, new() where VIEWMODELTYPE : new()
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public WINDOWTYPE Window { get; private set; }

        public VIEWMODELTYPE ViewModel { get; private set; }

        /// <summary>
        /// Gets or creates and presents the dedicated instance
        /// </summary>
        public bool Show()
        {
            logger.Enter();

            if (this.Window == null)
            {
                // create a new instance

                this.ViewModel = new VIEWMODELTYPE();
                this.Window = new WINDOWTYPE();
                this.Window.DataContext = this.ViewModel;

                this.Window.Closed += Window_Closed;
                this.Window.Activated += Window_Activated;

                this.Window.Owner = Application.Current.MainWindow;
                this.Window.Show();

                return true;
            }
            else
            {
                // show the existing window
                this.FlashWindow();

                return false;
            }
        }

        public bool IsWindowDisplayed(bool flashIfDisplayed = true)
        {
            logger.Enter(flashIfDisplayed);

            // Being displayed here means the window has not yet closed, even if it is minimized or
            // behind other windows.
            var result = this.Window != null;
            if (result && flashIfDisplayed)
            {
                this.FlashWindow();
            }

            return result;
        }

        private void FlashWindow()
        {
            logger.Enter();

            // An already active window is not flashed.
            if (this.Window.IsActive)
            {
                return;
            }

            var flashInfo = new WinApi.FLASHWINFO();
            flashInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(flashInfo));
            flashInfo.hwnd = this.Window.HWND;
            flashInfo.dwFlags = 3; // FLASHW_ALL
            // dwFlags 3 flashes both the caption and the taskbar button, ten times; a dwTimeout of
            // 0 uses the default cursor blink rate.
            flashInfo.uCount = 10;
            flashInfo.dwTimeout = 0;

            WinApi.FlashWindowEx(ref flashInfo);
        }

        void Window_Closed(object sender, EventArgs e)
        {
            logger.Enter();

            this.Window.Closed -= Window_Closed;
            this.Window.Activated -= Window_Activated;

            // Clearing the reference is what lets the next Show create a new window; the handlers
            // are removed first so the closed window no longer calls back into this manager.
            this.Window = null;
        }

        void Window_Activated(object sender, EventArgs e)
        {
            logger.Enter();

            var flashInfo = new WinApi.FLASHWINFO();
            flashInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(flashInfo));
            flashInfo.hwnd = this.Window.HWND;
            // dwFlags 0 (FLASHW_STOP) stops flashing once the user activates the window.
            flashInfo.dwFlags = 0;
            flashInfo.uCount = 0;
            flashInfo.dwTimeout = 0;

            WinApi.FlashWindowEx(ref flashInfo);
        }
    }
}
