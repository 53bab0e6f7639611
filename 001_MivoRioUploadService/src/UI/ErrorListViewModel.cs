/*
 * Holds one run's errors sorted by creation time, and a close command that raises the close
 * request through CloseWindow.
 */
namespace MivoRio.UploadService.UI
{
    using System.Linq;
    using MivoRio.UploadService.Device;
    using MivoRio.UploadService.Lib;
    using MivoRio.UploadService.UI.ViewModels;

    /// <summary>
    /// The issues of the last upload run, oldest first.
    /// </summary>
    internal class ErrorListViewModel : ObservableObject, IViewModelWindowService
    {
        public ErrorListViewModel(UploadErrorInfo[] errors)
        {
            // A sorted copy; the array passed in keeps its order.
            Errors = errors.OrderBy(e => e.CreationTime).ToArray();
            CloseCommand = new RelayCommand(() => CloseWindow.CloseWindow());
        }

        public UploadErrorInfo[] Errors { get; }
        public WindowExtension.CloseWindowEventSource CloseWindow { get; } = new WindowExtension.CloseWindowEventSource();
        public RelayCommand CloseCommand { get; }
    }
}
