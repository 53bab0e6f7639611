/*
 * Extension methods that show a child dialog owned by the window of the calling view model.
 * WindowBase calls Register when its DataContext becomes an IViewModelWindowService, and it calls
 * Unregister when that DataContext changes or the window closes. ShowChildDialog then looks the
 * window up in the shared static map to use as the owner.
 */
using NLog;
using Microsoft.WindowsAPICodePack.Dialogs;
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using MivoRio.UploadService.Helpers;
using System;
using System.Collections.Generic;
using System.Windows;

namespace MivoRio.UploadService.Lib
{
    static class DialogService
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        public static bool? ShowChildDialog(this IViewModelWindowService parentViewModel, WindowBase newDialog)
        {
            logger.Enter();
            var parentWindow = GetWindow(parentViewModel);
            return newDialog.ShowDialog(parentWindow);
        }

        /// <summary>
        /// Returns true only for CommonFileDialogResult.Ok, so a cancelled dialog gives false.
        /// </summary>
        public static bool? ShowChildDialog(this IViewModelWindowService parentViewModel, CommonFileDialog newDialog)
        {
            logger.Enter();
            var parentWindow = GetWindow(parentViewModel);
            return (newDialog.ShowDialog(parentWindow) == CommonFileDialogResult.Ok);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same view model is registered twice while
        /// it is still mapped.
        /// </summary>
        static Dictionary<IViewModelWindowService, WindowBase> ViewModelWindowMap = new Dictionary<IViewModelWindowService, WindowBase>();

        public static void Register(IViewModelWindowService viewModel, WindowBase window)
        {
            logger.Enter();
            ViewModelWindowMap.Add(viewModel, window);
        }

        public static void Unregister(IViewModelWindowService viewModel)
        {
            logger.Enter();
            ViewModelWindowMap.Remove(viewModel);
        }

        /// <summary>
        /// A null view model falls back to the main window; a non-null view model that is not
        /// registered throws.
        /// </summary>
        static Window GetWindow(IViewModelWindowService viewModel)
        {
            logger.Enter();
            if (viewModel == null)
            {
                // If the child dialog is to be shown from the parent view model, we cannot find the vm's window
                // easily. If this situation arises, we get the Main window.
                return Application.Current.MainWindow;
            }

            if (ViewModelWindowMap.TryGetValue(viewModel, out var window))
                return window;

            throw new InvalidOperationException("INTERNAL ERROR: cannot find window");
        }
    }
}
