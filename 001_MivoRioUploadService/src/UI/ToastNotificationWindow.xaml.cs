/*
 * Code-behind of a toast window that shows itself, then moves to the lower right of the work area;
 * its button closes it.
 */
namespace MivoRio.UploadService.UI
{
    using System;
    using System.Windows;

    /// <summary>
    /// Small window shown above the notification area, without taking the focus.
    /// </summary>
    public partial class ToastNotificationWindow : Window
    {
        public ToastNotificationWindow()
        {
            InitializeComponent();
        }

        public void ShowToast()
        {
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            // Shown first so that ActualWidth and ActualHeight hold measured sizes. Example: a
            // work-area right edge of 1920 and a width of 300 give Left 1612.
            this.Show();
            var workArea = SystemParameters.WorkArea;
            this.Left = workArea.Right - this.ActualWidth - 8;
            this.Top = workArea.Bottom - this.ActualHeight - 8;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
