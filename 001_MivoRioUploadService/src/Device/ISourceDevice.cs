namespace MivoRio.UploadService.Device
{
    /// <summary>
    /// Where an upload run takes its files from: a recorder's drive or the manual folder.
    /// </summary>
    internal interface ISourceDevice
    {
        string RootPath { get; }

        void UploadFinished(bool successful);
    }
}
