/*
 * Code-behind of the about dialog: it appends the assembly version to the version text and closes
 * when its button is clicked.
 */
namespace MivoRio.UploadService.UI
{
    using System.Windows;
    using MivoRio.UploadService.Lib;

    public partial class AboutWindow : WindowBase
    {
        public AboutWindow()
        {
            InitializeComponent();
            VersionText.Text += " " + typeof(AboutWindow).Assembly.GetName().Version;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
