namespace MivoRio.LocalService
{
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    /// <summary>
    /// Both operations are plain HTTP GETs. Every answer is a PNG image, not a data body.
    /// </summary>
    [ServiceContract]
    public interface IMivoRioLocalFileService
    {
        /// <summary>
        /// Checks the service. Result is a small image with width corresponding to the response code
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckService/{clientVersion}/{requestId}")]
        Stream CheckService(string clientVersion, string requestId);

        /// <summary>
        /// The hash segment is the file's SHA-256 in base64url form. The file is deleted only when
        /// it matches.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteFileFromDevice/{fileName}/{hash}")]
        Stream DeleteFileFromDevice(string fileName, string hash);
    }
}
