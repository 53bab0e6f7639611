/*
 * Code-behind of the settings dialog; it only loads its XAML.
 */
namespace MivoRio.UploadService.UI
{
    using MivoRio.UploadService.Lib;

    public partial class SettingsWindow : WindowBase
    {
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
