using NLog;
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;
using MivoRio.UploadService.Lib;
using MivoRio.UploadService.Properties;
using MivoRio.UploadService.UI;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Interop;

namespace MivoRio.UploadService.Lib
{
    /// <summary>
    /// Base for child windows: hidden from the taskbar, centred on the owner, resizable with a
    /// grip.
    /// </summary>
    public class WindowBase : Window
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        public WindowBase()
        {
            logger.Enter();
            this.ShowInTaskbar = false;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ResizeMode = ResizeMode.CanResizeWithGrip;
        }

        /// <summary>
        /// Clears the style bits through the Win32 window style; needs a real handle, so only call
        /// it after the source is initialized.
        /// </summary>
        protected void DisableMinimizeMaximizeButton()
        {
            logger.Enter();
            var hWnd = this.HWND;
            int Style = WinApi.GetWindowLong(hWnd, WinApi.GWL_STYLE);
            Style = Style & (~WinApi.WS_MAXIMIZEBOX);
            Style = Style & (~WinApi.WS_MINIMIZEBOX);
            WinApi.SetWindowLong(hWnd, WinApi.GWL_STYLE, Style);
        }

        protected void DisableMinimizeButton()
        {
            logger.Enter();
            var hWnd = this.HWND;
            int Style = WinApi.GetWindowLong(hWnd, WinApi.GWL_STYLE);
            Style = Style & (~WinApi.WS_MINIMIZEBOX);
            WinApi.SetWindowLong(hWnd, WinApi.GWL_STYLE, Style);
        }

        protected void DisableCloseButton()
        {
            logger.Enter();
            var hWnd = this.HWND;
            int Style = WinApi.GetWindowLong(hWnd, WinApi.GWL_STYLE);
            Style = Style & (~WinApi.WS_SYSMENU);
            WinApi.SetWindowLong(hWnd, WinApi.GWL_STYLE, Style);
        }

        /// <summary>
        /// The handle exists from here on, so style bits can be changed; because ShowInTaskbar is
        /// false by default, minimize and maximize are removed unless a subclass turns it back on.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            logger.Enter();
            base.OnSourceInitialized(e);

            if (!this.ShowInTaskbar)
            {
                this.DisableMinimizeMaximizeButton();
            }

            // copy owner icon, because child window is not in task bar
            if ((Owner != null) && (Owner.Icon != null))
                this.Icon = Owner.Icon;
        }

        public bool? ShowDialog(Window owner)
        {
            logger.Enter();
            // Owner must be set before ShowDialog so CenterOwner and the icon copy in
            // OnSourceInitialized can use it.
            Owner = owner;
            return this.ShowDialog();
        }

        public static class WinApi
        {
            public const int GWL_STYLE = -16;
            public const int WS_MINIMIZEBOX = 0x00020000;
            public const int WS_MAXIMIZEBOX = 0x00010000;
            public const int WS_SYSMENU = 0x00080000;

            /// <summary>
            /// Changes an attribute of the specified window. The function also sets the 32-bit (long) value at the specified offset into the extra window memory.
            /// </summary>
            /// <param name="hWnd">A handle to the window and, indirectly, the class to which the window belongs..</param>
            /// <param name="nIndex">The zero-based offset to the value to be set. Valid values are in the range zero through the number of bytes of extra window memory, minus four; for example, if you specified 12 or more bytes of extra memory, a value of 8 would be an index to the third 32-bit integer..</param>
            /// <param name="dwNewLong">The replacement value.</param>
            /// <returns>If the function succeeds, the return value is the previous value of the specified 32-bit integer.
            /// If the function fails, the return value is zero. To get extended error information, call GetLastError.</returns>
            [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
            public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

            /// <summary>
            /// Retrieves information about the specified window. The function also retrieves the 32-bit (long) value at the specified offset into the extra window memory.
            /// </summary>
            /// <param name="hWnd">A handle to the window and, indirectly, the class to which the window belongs..</param>
            /// <param name="nIndex">The zero-based offset to the value to be retrieved.</param>
            [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
            public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        }

        public IntPtr HWND
        {
            get
            {
                // Returns IntPtr.Zero until the window's source has been created.
                return (new WindowInteropHelper(this)).Handle;
            }
        }

        /// <summary>
        /// Keeps DialogService in step with DataContext: the old view model is dropped before the
        /// new one is registered to this window.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == DataContextProperty)
            {
                if (e.OldValue is IViewModelWindowService oldViewModel)
                    DialogService.Unregister(oldViewModel);

                if (e.NewValue is IViewModelWindowService newViewModel)
                    DialogService.Register(newViewModel, this);
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Unregisters on close so a closed window is not kept as a dialog owner.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (DataContext is IViewModelWindowService viewModel)
                DialogService.Unregister(viewModel);

            base.OnClosed(e);
        }
    }
}
