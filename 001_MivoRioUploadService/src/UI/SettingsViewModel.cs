/*
 * Backs the settings dialog. The constructor copies the application configuration into its own
 * properties, so edits stay local until OK writes them back, saves and closes; Cancel closes
 * without writing. Adding a connection code is handled apart from that. It asks the code's region
 * server to confirm the code, and on success saves it at once, checks the tray icon and reloads
 * the list. Any failure shows as PairingMessage.
 */
namespace MivoRio.UploadService.UI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using MivoRio.UploadService.Client;
    using MivoRio.UploadService.Helpers;
    using MivoRio.UploadService.Lib;
    using MivoRio.UploadService.UI.ViewModels;
    using NLog;

    /// <summary>
    /// Settings window: the upload options (kept on OK) and pairing with a connection code (kept at
    /// once when the server confirms the code).
    /// </summary>
    internal class SettingsViewModel : ObservableObject, IViewModelWindowService
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public const int GeneralPageIndex = 0;
        public const int PairingPageIndex = 1;

        public SettingsViewModel()
        {
            var configuration = Configuration.Application;
            AutomaticUploadEnabled = configuration.AutomaticUploadEnabled;
            DeleteAfterUploadEnabled = configuration.DeleteAfterUploadEnabled;
            ManualDictationSearchPath = configuration.ManualDictationSearchPath;
            UploadFileSizeLimit = configuration.UploadFileSizeLimit;
            // Only the code texts are shown, and the list is refilled from the configuration after
            // each successful add.
            ConnectionCodes = new ObservableCollection<string>(configuration.ConnectionCodes.Select(cc => cc.ConnectionCode));

            // Add is enabled only for non-blank input, so NewConnectionCode is not null when
            // AddConnectionCode runs.
            AddConnectionCodeCommand = new RelayCommand(AddConnectionCode, () => !string.IsNullOrWhiteSpace(NewConnectionCode));
            BrowseCommand = new RelayCommand(BrowseManualDictationSearchPath);
            OkCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(() => CloseWindow.CloseWindow());
        }

        /// <summary>
        /// Switches the dialog to the pairing page, index 1.
        /// </summary>
        public void TrySelectConnectionCodePairingPage()
        {
            logger.Enter();
            SelectedPageIndex = PairingPageIndex;
        }

        private int _storageof_SelectedPageIndex;
        public int SelectedPageIndex
        {
            get { return _storageof_SelectedPageIndex; }
            set { SetValue(ref _storageof_SelectedPageIndex, value, nameof(SelectedPageIndex)); }
        }

        /// <summary>
        /// These properties raise no change notification; the view sets them and Save reads them
        /// back.
        /// </summary>
        public bool AutomaticUploadEnabled { get; set; }
        public bool DeleteAfterUploadEnabled { get; set; }
        public long? UploadFileSizeLimit { get; set; }

        private string _storageof_ManualDictationSearchPath;
        public string ManualDictationSearchPath
        {
            get { return _storageof_ManualDictationSearchPath; }
            set { SetValue(ref _storageof_ManualDictationSearchPath, value, nameof(ManualDictationSearchPath)); }
        }

        public ObservableCollection<string> ConnectionCodes { get; }

        private string _storageof_NewConnectionCode;
        public string NewConnectionCode
        {
            get { return _storageof_NewConnectionCode; }
            set { SetValue(ref _storageof_NewConnectionCode, value, nameof(NewConnectionCode)); }
        }

        private string _storageof_PairingMessage;
        public string PairingMessage
        {
            get { return _storageof_PairingMessage; }
            set { SetValue(ref _storageof_PairingMessage, value, nameof(PairingMessage)); }
        }

        public WindowExtension.CloseWindowEventSource CloseWindow { get; } = new WindowExtension.CloseWindowEventSource();
        public RelayCommand AddConnectionCodeCommand { get; }
        public RelayCommand BrowseCommand { get; }
        public RelayCommand OkCommand { get; }
        public RelayCommand CancelCommand { get; }

        /// <summary>
        /// The code is stored only when its region's server confirms it.
        /// </summary>
        private async void AddConnectionCode()
        {
            // Leading and trailing blanks are dropped before the region lookup and before storing;
            // the region is the part before the first '-'.
            var connectionCode = NewConnectionCode.Trim();
            logger.Enter(connectionCode);
            // Clears the message of the previous attempt.
            PairingMessage = null;
            try
            {
                var client = await WebAccessClient.GetByConnectionCode(connectionCode);
                var result = await client.CheckConnectionCodes(new[] { connectionCode }, System.Threading.CancellationToken.None);
                // The server must list the code among its confirmed codes. The comparison ignores
                // case, so "eu-1" matches "EU-1", and a null list counts as not confirmed.
                if (!(result.ConnectionCodes?.Contains(connectionCode, StringComparer.CurrentCultureIgnoreCase) ?? false))
                    throw new UploadServiceException(UploadServiceExceptionType.InvalidConnectionCode);

                // Stored and saved right away, whether the dialog later ends with OK or Cancel.
                Configuration.Application.AddConnectionCode(connectionCode);
                Configuration.Save(Configuration.Application);
                NotificationAreaUI.I.ChangeIconIfNeeded();
                // Rebuilt from the configuration instead of appending, so the list shows exactly
                // what the configuration holds.
                ConnectionCodes.Clear();
                foreach (var code in Configuration.Application.ConnectionCodes)
                    ConnectionCodes.Add(code.ConnectionCode);
                NewConnectionCode = null;
            }
            catch (Exception ex)
            {
                // This method is async void, so every failure is caught here: unknown region,
                // connection, server error or unconfirmed code. It is logged and shown as
                // PairingMessage and never escapes to the dispatcher.
                logger.Exception(ex);
                PairingMessage = ex.GetFormattedMessage();
            }
        }

        private void BrowseManualDictationSearchPath()
        {
            logger.Enter();
            var dialog = new CommonOpenFileDialog { IsFolderPicker = true, InitialDirectory = ManualDictationSearchPath };
            // Only a confirmed pick changes the path; cancelling keeps the old one.
            if (this.ShowChildDialog(dialog) == true)
                ManualDictationSearchPath = dialog.FileName;
        }

        private void Save()
        {
            logger.Enter();
            var configuration = Configuration.Application;
            configuration.AutomaticUploadEnabled = AutomaticUploadEnabled;
            configuration.DeleteAfterUploadEnabled = DeleteAfterUploadEnabled;
            // A blank path is stored as null, not as an empty string.
            configuration.ManualDictationSearchPath = string.IsNullOrWhiteSpace(ManualDictationSearchPath) ? null : ManualDictationSearchPath;
            configuration.UploadFileSizeLimit = UploadFileSizeLimit;
            Configuration.Save(configuration);
            // Reached only after the save; if the save throws, the dialog stays open.
            CloseWindow.CloseWindow();
        }
    }
}
