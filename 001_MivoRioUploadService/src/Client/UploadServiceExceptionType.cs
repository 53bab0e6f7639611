namespace MivoRio.UploadService.Client
{
    /// <summary>
    /// Why a call to the upload server failed; the message is the text "Error_{type}".
    /// </summary>
    internal enum UploadServiceExceptionType
    {
        ConnectionFailed,
        ServerError,
        AccessDenied,
        UnknownRegion,
        InvalidConnectionCode,
    }
}
