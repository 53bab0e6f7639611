using MivoRio.UploadService.UI.ViewModels;
using System;
using System.Windows;

namespace MivoRio.UploadService.UI
{
    /// <summary>
    /// Keeps at most one toast open. All access to the window field happens on the UI thread,
    /// because calls from other threads are first marshalled there.
    /// </summary>
    internal static class ToastNotificationManager
    {
        private static ToastNotificationWindow CurrentNotificationWindow;

        public static void ShowNotification(ToastNotificationViewModel notification)
        {
            logger.Enter();
            
            // Please be aware that this method is usually called from a background thread - so make sure to check access first
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // This queues the same method on the UI thread and returns at once, so the toast
                // appears later and the caller does not wait for it.
                Application.Current.Dispatcher.BeginInvoke(new Action<ToastNotificationViewModel>(ShowNotification), notification);
            }
            else
            {
                if (CurrentNotificationWindow != null)
                {
                    // This must run before the new window is assigned. The Closed handler clears
                    // the field without checking the sender, so it has to fire while the field
                    // still holds the old window.
                    CurrentNotificationWindow.Close();
                }

                // Create a new ToastNotificationWindow, bind it to the given ViewModel and show it
                CurrentNotificationWindow = new ToastNotificationWindow {DataContext = notification};
                // This clears the reference when the user closes the toast, so the next call does
                // not close that window again.
                CurrentNotificationWindow.Closed += NewWindow_Closed;
                CurrentNotificationWindow.ShowToast();
            }
        }

        //When a new window is closed, it sets the CurrentWindow reference to null
        private static void NewWindow_Closed(object sender, EventArgs e)
        {
            CurrentNotificationWindow = null;
        }

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// The ViewModel which holds the data needed to be presented to the user
    /// </summary>
    internal class ToastNotificationViewModel : Lib.ObservableObject
    {
        public ToastNotificationViewModel(string title)
        {
            Title = title;
            Content = null;
        }

        public ToastNotificationViewModel(string title, string message)
        {
            Title = title;
            Content = new ToastNotificationTextContent(message);
        }

        /// <summary>
        /// Initializes a new instance of the ToastNotificationViewModel class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="content">The content to show - a string will be shown in a TextBlock, anything else will be shown as a control.</param>
        public ToastNotificationViewModel(string title, object content)
        {
            this.Title = title;
            this.Content = content;
        }

        private string _storageof_Title;
        public string Title
        {
            get { return _storageof_Title; }
            set { SetValue(ref _storageof_Title, value, nameof(Title)); }
        }
        /// <summary>
        /// Content is set only in a constructor, so it raises no change notification.
        /// </summary>
        public object Content { get; }
    }

    internal class ToastNotificationTextContent
    {
        public ToastNotificationTextContent(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
