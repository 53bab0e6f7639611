/*
 * Tray icon and context menu for the upload service, reached through the singleton I. Init builds
 * the menu and must run before ChangeIconIfNeeded, because that method reads _NotifyIcon without a
 * null check. Menu items change the settings in Configuration.Application and save them, call
 * FileUploadSession, or open the settings and About windows through single-instance wrappers. Each
 * time the menu opens, ContextMenu_Opened refreshes the checked and enabled states from the
 * configuration, the upload session and the registry. The tray icon itself reflects whether any
 * connection codes exist.
 */
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;
using MivoRio.UploadService.Lib;
using MivoRio.UploadService.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;

namespace MivoRio.UploadService.UI
{
    internal class NotificationAreaUI
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Single shared instance; its window wrappers and menu fields live for the whole process.
        /// </summary>
        public static NotificationAreaUI I { get; } = new NotificationAreaUI();

        public void Init()
        {
            logger.Enter();
            var contextMenu = new ContextMenuStrip();

            // Stored in fields because ContextMenu_Opened updates their Checked or Enabled state
            // on every open.
            this.DeleteAfterUploadMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_DeleteAfterUploadMenu,
                clickedAction: this.ToggleDeleteAfterUpload
            );
            this.AutomaticUploadMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_AutomaticUploadMenu,
                clickedAction: this.ToggleAutomaticUpload
            );

            this.RestartUploadMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_RestartUploadMenu,
                clickedAction: this.RestartUpload
            );

            // Shown in bold as the default item; double-clicking the tray icon runs the same
            // action.
            contextMenu.Items.Add(CreateMenuItem(
                text: Properties.Resources.NotifyIcon_ShowSettingsMenu, 
                clickedAction: this.ShowSettingsWindow, 
                isDefault: true));

            contextMenu.Items.Add(CreateMenuItem(
                text: Properties.Resources.NotifyIcon_StartPairingMenu, 
                clickedAction: this.StartPairing
            ));

            contextMenu.Items.Add(
                this.DeleteAfterUploadMenuItem
            );

            contextMenu.Items.Add(this.AutomaticUploadMenuItem);

            contextMenu.Items.Add(this.RestartUploadMenuItem);

            // A null action makes this item only a parent for its dropdown.
            var troubleshootingMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_TroubleshootingMenu,
                clickedAction: null
            );

            this.ShowLastErrorListMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_ShowLastErrorListMenu,
                clickedAction: _ => FileUploadSession.ShowLastErrorList()
            );
            troubleshootingMenuItem.DropDownItems.Add(this.ShowLastErrorListMenuItem);

            troubleshootingMenuItem.DropDownItems.Add(CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_OpenLogFileMenu,
                clickedAction: _ => ExceptionHelper.OpenLogFile()
            ));

            troubleshootingMenuItem.DropDownItems.Add(CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_OpenLogFolderMenu,
                clickedAction: _ => ExceptionHelper.OpenLogFolder()
            ));

            var logLevelMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_LogLevelMenu,
                clickedAction: null
            );

            // All three start checked, but ContextMenu_Opened replaces the state on each open with
            // the level read from the registry.
            this.ErrorLogLevelMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_LogLevelMenu_Error,
                clickedAction: _ => NLogExtensions.ChangeLogLevel("ERROR"),
                isChecked: true
            );
            this.InfoLogLevelMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_LogLevelMenu_Info,
                clickedAction: _ => NLogExtensions.ChangeLogLevel("INFO"),
                isChecked: true
            );
            this.DebugLogLevelMenuItem = CreateMenuItem(
                text: Properties.Resources.NotifyIcon_Troubleshooting_LogLevelMenu_Debug,
                clickedAction: _ => NLogExtensions.ChangeLogLevel("DEBUG"),
                isChecked: true
            );
            this.DebugLogLevelMenuItem.ToolTipText = Properties.Resources.NotifyIcon_Troubleshooting_LogLevelMenu_DebugTooltip;

            logLevelMenuItem.DropDownItems.Add(this.ErrorLogLevelMenuItem);
            logLevelMenuItem.DropDownItems.Add(this.InfoLogLevelMenuItem);
            logLevelMenuItem.DropDownItems.Add(this.DebugLogLevelMenuItem);

            troubleshootingMenuItem.DropDownItems.Add(logLevelMenuItem);

            contextMenu.Items.Add(troubleshootingMenuItem);

            contextMenu.Items.Add(CreateMenuItem(
                text: Properties.Resources.NotifyIcon_AboutMenu, 
                clickedAction: this.ShowAbout
            ));

            contextMenu.Opened += this.ContextMenu_Opened;

            // The normal icon and title are set first; ChangeIconIfNeeded then swaps to the
            // disconnected icon when there are no connection codes.
            _NotifyIcon = new NotifyIcon
            {
                Text = Properties.Resources.ApplicationTitle,
                Icon = Properties.Resources.UploadServiceIcon,
                ContextMenuStrip = contextMenu
            };

            ChangeIconIfNeeded();

            // The double-click handler passes no menu item, which relies on the optional parameter
            // of ShowSettingsWindow.
            this._NotifyIcon.DoubleClick += (_, e) => ShowSettingsWindow();

            // The icon appears in the notification area only after this line.
            _NotifyIcon.Visible = true;
        }

        /// <summary>
        /// Any connection code selects the normal icon and title. Zero codes select the
        /// disconnected icon and the not-paired tooltip. Each branch assigns only when the current
        /// icon differs.
        /// </summary>
        public void ChangeIconIfNeeded()
        {
            logger.Enter();
            if (Configuration.Application.ConnectionCodes.Any())
            {
                if (_NotifyIcon.Icon != Properties.Resources.UploadServiceIcon)
                {
                    _NotifyIcon.Icon = Properties.Resources.UploadServiceIcon;
                    _NotifyIcon.Text = Properties.Resources.ApplicationTitle;
                }
            }
            else if (_NotifyIcon.Icon != Properties.Resources.UploadServiceDisconnectedIcon)
            {
                _NotifyIcon.Icon = Properties.Resources.UploadServiceDisconnectedIcon;
                _NotifyIcon.Text = Properties.Resources.NotifyIcon_ClientIsNotPaired;
            }
        }

        /// <summary>
        /// Safe to call before Init because of the null check. Hiding the icon before disposing
        /// removes it from the notification area.
        /// </summary>
        public void Close()
        {
            logger.Enter();
            if (_NotifyIcon != null)
            {
                _NotifyIcon.Visible = false;
                _NotifyIcon.Dispose();
            }
        }

        /// <summary>
        /// Each click runs clickedAction with the clicked item as its argument; a null action turns
        /// the click into a no-op.
        /// </summary>
        ToolStripMenuItem CreateMenuItem(string text, Action<ToolStripMenuItem> clickedAction, bool isChecked = false, bool isDefault = false)
        {
            logger.Args(text, isChecked, isDefault).Enter();
            var menuItem = new ToolStripMenuItem(text)
            {
                Checked = isChecked
            };

            if (isDefault)
            {
                var fontStyle = menuItem.Font.Style;
                // The OR keeps any existing style flags and adds Bold to them.
                menuItem.Font = new Font(menuItem.Font, fontStyle | System.Drawing.FontStyle.Bold);
            }

            menuItem.Click += (sender, e) =>
            {
                clickedAction?.Invoke((ToolStripMenuItem)sender);
            };

            return menuItem;
        }

        private void ContextMenu_Opened(object sender, EventArgs e)
        {
            this.DeleteAfterUploadMenuItem.Checked = Configuration.Application.DeleteAfterUploadEnabled;
            this.AutomaticUploadMenuItem.Checked = Configuration.Application.AutomaticUploadEnabled;

            // Restart and the error list are enabled only while FileUploadSession reports
            // something to act on.
            this.RestartUploadMenuItem.Enabled = FileUploadSession.HasPendingFailedUploadSession;
            this.ShowLastErrorListMenuItem.Enabled = FileUploadSession.HasLastErrorList;

            // Falls back to "ERROR" when the registry value is absent. ToUpper makes the
            // comparison case-insensitive, so a stored "debug" checks the Debug item. A value
            // matching none of the three leaves all three unchecked.
            var logLevel = RegistryHelper.GetValue("LogLevel", "ERROR", false).ToUpper();
            this.ErrorLogLevelMenuItem.Checked = logLevel == "ERROR";
            this.InfoLogLevelMenuItem.Checked = logLevel == "INFO";
            this.DebugLogLevelMenuItem.Checked = logLevel == "DEBUG";
        }

        private void ShowSettingsWindow(ToolStripMenuItem menuItem = null)
        {
            logger.Enter();
            this._SettingsWindowInstance.Show();

            var connectionCodes = Configuration.Application.ConnectionCodes;
            // Null and empty lists both count as unpaired; for example, a null list gives false
            // from the ?? operator and opens the pairing page.
            if (!(connectionCodes?.Any() ?? false))
                this._SettingsWindowInstance.ViewModel.TrySelectConnectionCodePairingPage();
        }

        private void StartPairing(ToolStripMenuItem menuItem)
        {
            logger.Enter();
            this._SettingsWindowInstance.Show();
            this._SettingsWindowInstance.ViewModel.TrySelectConnectionCodePairingPage();
        }

        private void ToggleDeleteAfterUpload(ToolStripMenuItem menuItem)
        {
            logger.Enter();
            // The toggle is ignored while the settings window is displayed, as reported by
            // IsWindowDisplayed(true).
            if (_SettingsWindowInstance.IsWindowDisplayed(true))
                return;

            // The value is flipped and saved right away; the next ContextMenu_Opened shows it as
            // the new check state.
            Configuration.Application.DeleteAfterUploadEnabled = !Configuration.Application.DeleteAfterUploadEnabled;
            Configuration.Save(Configuration.Application);
        }

        private void ToggleAutomaticUpload(ToolStripMenuItem menuItem)
        {
            logger.Enter();
            if (_SettingsWindowInstance.IsWindowDisplayed(true))
                return;

            Configuration.Application.AutomaticUploadEnabled = !Configuration.Application.AutomaticUploadEnabled;
            Configuration.Save(Configuration.Application);
        }

        private void RestartUpload(ToolStripMenuItem menuItem)
        {
            logger.Enter();
            FileUploadSession.RestartUpload();
        }

        private void ShowAbout(ToolStripMenuItem menuItem)
        {
            logger.Enter();
            this._AboutWindowInstance.Show();
        }

        /// <summary>
        /// Created together with the singleton, so each window type has one shared wrapper.
        /// </summary>
        SingleInstanceWindow<SettingsWindow, SettingsViewModel> _SettingsWindowInstance = new SingleInstanceWindow<SettingsWindow, SettingsViewModel>();
        SingleInstanceWindow<AboutWindow> _AboutWindowInstance = new SingleInstanceWindow<AboutWindow>();

        System.Windows.Forms.NotifyIcon _NotifyIcon;

        /// <summary>
        /// Assigned in Init; ContextMenu_Opened dereferences them, so the menu must not be opened
        /// before Init has run.
        /// </summary>
        private ToolStripMenuItem DeleteAfterUploadMenuItem;
        private ToolStripMenuItem AutomaticUploadMenuItem;
        private ToolStripMenuItem RestartUploadMenuItem;
        private ToolStripMenuItem ErrorLogLevelMenuItem;
        private ToolStripMenuItem InfoLogLevelMenuItem;
        private ToolStripMenuItem DebugLogLevelMenuItem;
        private ToolStripMenuItem ShowLastErrorListMenuItem;
    }
}
