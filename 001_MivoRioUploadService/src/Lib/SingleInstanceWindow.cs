/*
 * Fixes SingleInstanceWindow's second type argument to object, so callers such as the About window
 * name only WINDOWTYPE.
 */
using NLog;
using MivoRio.UploadService.Client;
using static MivoRio.UploadService.Client.ApplicationConfiguration;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Properties;
using System.Net.Http;
using System.Windows;

namespace MivoRio.UploadService.Lib
{
    class SingleInstanceWindow<WINDOWTYPE> : SingleInstanceWindow<WINDOWTYPE, object>
        where WINDOWTYPE : WindowBase, new()
    {
    }
}
