/*
 * Attached properties that let a view model drive a WPF window through bindings. DialogResult
 * forwards its value to Window.DialogResult. CanCloseCommand vetoes closing whenever the command
 * cannot execute. CloseWindow hands the window to a CloseWindowEventSource, so that calling
 * CloseWindow on the source closes that window. Each change callback ignores objects that are not
 * Windows.
 */
using NLog;
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;
using MivoRio.UploadService.Lib;
using MivoRio.UploadService.Properties;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

namespace MivoRio.UploadService.Lib
{
    static class WindowExtension
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
            "DialogResult",
            typeof(bool?),
            typeof(WindowExtension),
            new UIPropertyMetadata((bool?)null, DialogResult_PropertyChanged));

        public static bool? GetDialogResult(DependencyObject obj)
        {
            return (bool?)obj.GetValue(DialogResultProperty);
        }

        public static void SetDialogResult(DependencyObject obj, bool? value)
        {
            obj.SetValue(DialogResultProperty, value);
        }

        /// <summary>
        /// In WPF, setting Window.DialogResult on a window shown with ShowDialog closes it. A null
        /// value is forwarded as well.
        /// </summary>
        static void DialogResult_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            logger.Enter();
            var window = sender as Window;
            if (window != null)
                window.DialogResult = (bool?)e.NewValue;
        }

        public static readonly DependencyProperty CanCloseCommandProperty = DependencyProperty.RegisterAttached(
            "CanCloseCommand",
            typeof(ICommand),
            typeof(WindowExtension),
            new UIPropertyMetadata((ICommand)null, CanCloseCommand_PropertyChanged));

        public static ICommand GetCanCloseCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CanCloseCommandProperty);
        }

        public static void SetCanCloseCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CanCloseCommandProperty, value);
        }

        /// <summary>
        /// The Closing handler is attached only while the command is non-null. Replacing one
        /// command with another removes the handler and adds it back, which leaves a single
        /// subscription.
        /// </summary>
        static void CanCloseCommand_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            logger.Enter();
            var window = sender as Window;
            if (window == null)
                return;

            if (e.OldValue != null)
                window.Closing -= Window_Closing;

            if (e.NewValue != null)
                window.Closing += Window_Closing;
        }

        /// <summary>
        /// The command is read at closing time, so it can change without resubscribing. CanExecute
        /// receives null as its parameter.
        /// </summary>
        static void Window_Closing(object sender, CancelEventArgs e)
        {
            logger.Enter();
            if (!(sender is Window window))
                return;
            var command = GetCanCloseCommand(window);
            if (command == null)
                return;

            bool canExecute = command.CanExecute(null);

            // For example, CanExecute returning false sets Cancel to true and keeps the window
            // open.
            e.Cancel = !canExecute;
        }

        public static readonly DependencyProperty CloseWindowProperty = DependencyProperty.RegisterAttached(
            "CloseWindow",
            typeof(CloseWindowEventSource),
            typeof(WindowExtension),
            new UIPropertyMetadata((CloseWindowEventSource)null, CloseWindow_PropertyChanged));

        public static CloseWindowEventSource GetCloseWindow(DependencyObject obj)
        {
            return (CloseWindowEventSource)obj.GetValue(CloseWindowProperty);
        }

        public static void SetCloseWindow(DependencyObject obj, CloseWindowEventSource value)
        {
            obj.SetValue(CloseWindowProperty, value);
        }

        /// <summary>
        /// Only the new source learns the window. A source replaced by another keeps its previous
        /// TargetWindow.
        /// </summary>
        static void CloseWindow_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            logger.Enter();
            if (!(sender is Window window))
                return;

            (e.NewValue as CloseWindowEventSource)?.SetWindow(window);
        }

        /// <summary>
        /// Object a view model holds and binds to CloseWindow, so it can close its window without a
        /// reference to it.
        /// </summary>
        internal class CloseWindowEventSource
        {
            static Logger logger = LogManager.GetCurrentClassLogger();

            Window TargetWindow;

            public void CloseWindow()
            {
                logger.Enter();
                // Until SetWindow has run, TargetWindow is null and this call does nothing.
                TargetWindow?.Close();
            }

            public void SetWindow(Window newWindow)
            {
                logger.Enter();
                TargetWindow = newWindow;
            }

        }
    }
}
