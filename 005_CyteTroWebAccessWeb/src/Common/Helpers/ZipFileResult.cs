/*
 * Streams a list of named sources into one zip download. The constructor fixes the file name and
 * the application/zip type, and WriteFile writes one archive entry per item, in list order,
 * straight into the response output.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.Mvc;

namespace CyteTro.Web.Common.Helpers
{
    /// <summary>
    /// Sends the given streams as one zip file download. Each stream is closed once it is written.
    /// </summary>
    public class ZipFileResult : FileResult
    {
        private readonly List<ZipItemSource> _items;

        public ZipFileResult(string fileName, List<ZipItemSource> items)
            : base("application/zip")
        {
            FileDownloadName = fileName;
            _items = items;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // leaveOpen is true, so disposing the archive writes its closing directory but leaves
            // the response stream for ASP.NET to finish.
            using (var zip = new ZipArchive(response.OutputStream, ZipArchiveMode.Create, true))
            {
                foreach (ZipItemSource item in _items)
                {
                    // Each source is disposed right after its copy, even if creating its entry
                    // throws.
                    using (item.Stream)
                    using (Stream entryStream = zip.CreateEntry(item.Name).Open())
                    {
                        item.Stream.CopyTo(entryStream);
                    }
                }
            }
        }

        public class ZipItemSource
        {
            public string Name { get; }
            public Stream Stream { get; }

            public ZipItemSource(string name, Stream stream)
            {
                Name = name;
                Stream = stream;
            }
        }
    }
}
