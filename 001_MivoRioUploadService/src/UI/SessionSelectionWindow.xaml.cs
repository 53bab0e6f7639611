/*
 * Code-behind of the session selection dialog; it only loads its XAML.
 */
namespace MivoRio.UploadService.UI
{
    using MivoRio.UploadService.Lib;

    public partial class SessionSelectionWindow : WindowBase
    {
        public SessionSelectionWindow()
        {
            InitializeComponent();
        }
    }
}
