namespace MivoRio.UploadService.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Threading;
    using CyteTro.WebAccess.Web.UploadClient;
    using MivoRio.UploadService.Lib;
    using MivoRio.UploadService.UI.ViewModels;

    /// <summary>
    /// A transcriptionist picks the author the files are uploaded for; cancelling the upload closes the
    /// dialog as cancelled.
    /// </summary>
    internal class AuthorSelectionViewModel : ObservableObject, IViewModelWindowService
    {
        public AuthorSelectionViewModel(IEnumerable<UploadClientGetAuthorsResponse_AuthorDetails> authors, CancellationToken cancellationToken)
        {
            Authors = authors.OrderBy(a => a.Name).ToArray();
            OkCommand = new RelayCommand(() => DialogResult = true, () => SelectedAuthor != null);
            CancelCommand = new RelayCommand(() => DialogResult = false);
            var dispatcher = Dispatcher.CurrentDispatcher;
            cancellationToken.Register(() => dispatcher.BeginInvoke(new Action(() => DialogResult = false)));
        }

        public UploadClientGetAuthorsResponse_AuthorDetails[] Authors { get; }

        private UploadClientGetAuthorsResponse_AuthorDetails _storageof_SelectedAuthor;
        public UploadClientGetAuthorsResponse_AuthorDetails SelectedAuthor
        {
            get { return _storageof_SelectedAuthor; }
            set { SetValue(ref _storageof_SelectedAuthor, value, nameof(SelectedAuthor)); }
        }

        public Guid SelectedAuthorId => SelectedAuthor.Id;

        private bool? _storageof_DialogResult;
        public bool? DialogResult
        {
            get { return _storageof_DialogResult; }
            set { SetValue(ref _storageof_DialogResult, value, nameof(DialogResult)); }
        }

        public RelayCommand OkCommand { get; }
        public RelayCommand CancelCommand { get; }
    }
}
