/*
 * Backs the session selection dialog, wrapping each session in an item with a display text. OK
 * sets DialogResult to true once an item is selected. Cancel, or cancellation of the optional
 * token, sets it to false.
 */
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
    /// The user is logged in more than once: picks the login whose session takes the upload.
    /// </summary>
    internal class SessionSelectionViewModel : ObservableObject, IViewModelWindowService
    {
        public SessionSelectionViewModel(IEnumerable<UploadClientGetSessionResponse_SessionDetails> sessions, CancellationToken? cancellationToken)
        {
            // Kept in the order given, not sorted.
            Sessions = sessions.Select(s => new SessionItem(s)).ToArray();
            OkCommand = new RelayCommand(() => DialogResult = true, () => SelectedItem != null);
            CancelCommand = new RelayCommand(() => DialogResult = false);
            var dispatcher = Dispatcher.CurrentDispatcher;
            // With a null token no callback is registered, so only the buttons end the dialog.
            // Otherwise the result is set on the constructing thread's dispatcher, because
            // cancellation may come from another thread.
            cancellationToken?.Register(() => dispatcher.BeginInvoke(new Action(() => DialogResult = false)));
        }

        public SessionItem[] Sessions { get; }

        private SessionItem _storageof_SelectedItem;
        public SessionItem SelectedItem
        {
            get { return _storageof_SelectedItem; }
            set { SetValue(ref _storageof_SelectedItem, value, nameof(SelectedItem)); }
        }

        /// <summary>
        /// Null until an item is selected.
        /// </summary>
        public UploadClientGetSessionResponse_SessionDetails SelectedSession => SelectedItem?.Session;

        private bool? _storageof_DialogResult;
        public bool? DialogResult
        {
            get { return _storageof_DialogResult; }
            set { SetValue(ref _storageof_DialogResult, value, nameof(DialogResult)); }
        }

        public RelayCommand OkCommand { get; }
        public RelayCommand CancelCommand { get; }

        internal class SessionItem
        {
            public SessionItem(UploadClientGetSessionResponse_SessionDetails session)
            {
                Session = session;
                // Example: subscription "Clinic", role text "Author", user "User1" and code "EU-1"
                // give "Clinic, Author: User1 (EU-1)"; a role without resource text shows its key
                // "Role_" plus the enum name.
                DisplayText = $"{session.SubscriptionName}, {Res.GetRoleDisplayText(session.Role)}: {session.UserName} ({session.ConnectionCode})";
            }

            public UploadClientGetSessionResponse_SessionDetails Session { get; }
            public string DisplayText { get; }
        }
    }
}
