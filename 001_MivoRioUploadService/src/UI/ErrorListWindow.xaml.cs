/*
 * Code-behind of the error list dialog; it only loads its XAML.
 */
namespace MivoRio.UploadService.UI
{
    using MivoRio.UploadService.Lib;

    public partial class ErrorListWindow : WindowBase
    {
        public ErrorListWindow()
        {
            InitializeComponent();
        }
    }
}
