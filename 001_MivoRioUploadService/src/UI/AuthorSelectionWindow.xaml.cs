/*
 * Code-behind of the author selection dialog; it only loads its XAML.
 */
namespace MivoRio.UploadService.UI
{
    using MivoRio.UploadService.Lib;

    public partial class AuthorSelectionWindow : WindowBase
    {
        public AuthorSelectionWindow()
        {
            InitializeComponent();
        }
    }
}
