/*
 * Attached property that makes a WPF Hyperlink open the string stored in it when clicked. Setting
 * the property wires up the Click handler, and the handler reads the current value at click time.
 */
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using NLog;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;
using MivoRio.UploadService.Lib;
using MivoRio.UploadService.Properties;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;

namespace MivoRio.UploadService.Lib
{
    static class HyperlinkExtension
    {
        public static readonly DependencyProperty OpenLinkProperty = DependencyProperty.RegisterAttached(
            "OpenLink",
            typeof(string),
            typeof(HyperlinkExtension),
            new UIPropertyMetadata((string)null, OpenLink_PropertyChanged));

        public static string GetOpenLink(DependencyObject obj)
        {
            return (string)obj.GetValue(OpenLinkProperty);
        }

        public static void SetOpenLink(DependencyObject obj, string value)
        {
            obj.SetValue(OpenLinkProperty, value);
        }

        static void OpenLink_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is Hyperlink hyperlink))
                return;
            // Removing before adding keeps one subscription however many times the value changes.
            hyperlink.Click -= Hyperlink_Click;
            hyperlink.Click += Hyperlink_Click;
        }

        static void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Hyperlink hyperlink))
                return;

            // A null or empty value makes the click do nothing; clearing the property never
            // unsubscribes the handler.
            var url = GetOpenLink(hyperlink);
            if (!String.IsNullOrEmpty(url))
                Process.Start(url);
        }
    }
}
