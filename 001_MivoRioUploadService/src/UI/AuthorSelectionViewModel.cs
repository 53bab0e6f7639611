/*
 * Backs the author selection dialog with the sorted authors, the selection, a store-as-default
 * flag and a nullable DialogResult. OK stores the chosen author as the user's default when asked,
 * then sets DialogResult to true; Cancel, or cancellation of the token, sets it to false.
 */
namespace MivoRio.UploadService.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Threading;
    using CyteTro.WebAccess.Web.UploadClient;
    using MivoRio.UploadService.Client;
    using MivoRio.UploadService.Lib;
    using MivoRio.UploadService.UI.ViewModels;

    /// <summary>
    /// A transcriptionist picks the author the files are uploaded for, and may keep that author as the user's
    /// default, which later uploads take without asking; cancelling the upload closes the dialog as cancelled.
    /// </summary>
    internal class AuthorSelectionViewModel : ObservableObject, IViewModelWindowService
    {
        public AuthorSelectionViewModel(IEnumerable<UploadClientGetAuthorsResponse_AuthorDetails> authors, string absoluteUserIdentification, CancellationToken cancellationToken)
        {
            // Sorted by name for display; the list is taken once and never refreshed.
            Authors = authors.OrderBy(a => a.Name).ToArray();
            // OK is enabled only while an author is selected, which also keeps SelectedAuthorId
            // from reading a null author.
            OkCommand = new RelayCommand(() =>
            {
                if (StoreAsDefault)
                {
                    // Written and saved at once under the user identification passed in, before
                    // the dialog result is set.
                    Configuration.User[absoluteUserIdentification].SelectedDefaultAuthorId = SelectedAuthorId;
                    Configuration.User.Save();
                }
                DialogResult = true;
            }, () => SelectedAuthor != null);
            CancelCommand = new RelayCommand(() => DialogResult = false);
            // Captured from the constructing thread. Token callbacks run on whichever thread
            // cancels, so the result is set through BeginInvoke on this dispatcher. A token that
            // is already cancelled runs the callback at once.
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

        /// <summary>
        /// Throws when nothing is selected, so read it only after OK.
        /// </summary>
        public Guid SelectedAuthorId => SelectedAuthor.Id;

        private bool _storageof_StoreAsDefault;
        public bool StoreAsDefault
        {
            get { return _storageof_StoreAsDefault; }
            set { SetValue(ref _storageof_StoreAsDefault, value, nameof(StoreAsDefault)); }
        }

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
