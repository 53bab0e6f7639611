/*
 * Talks to the upload-client API of a region's web access server. GetByRegionCode and
 * GetByConnectionCode find the server's base URL in the registry and return one shared instance
 * per URL. Each API call posts a JSON request through Post, or streams bytes through UploadFile,
 * and both go through Send. Send turns transport failures and error statuses into
 * UploadServiceException, so callers only have to handle that type and cancellation.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CyteTro.WebAccess.Web.UploadClient;
using MivoRio.UploadService.Device;
using MivoRio.UploadService.Helpers;

namespace MivoRio.UploadService.Client
{
    /// <summary>
    /// Calls of the upload-client API of one region's web access server (JSON over HTTP). The
    /// server's base URL is the registry value "RegionUrl_{region}" (HKCU, else HKLM).
    /// </summary>
    internal class WebAccessClient
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private const string RegionUrlValuePrefix = "RegionUrl_";
        private const string ApiPath = "api/UploadClient/";

        /// <summary>
        /// Cache keyed by the normalized base URL, so regions configured with the same URL share
        /// one instance and one HttpClient; entries are never removed.
        /// </summary>
        private static ConcurrentDictionary<string, WebAccessClient> Clients = new ConcurrentDictionary<string, WebAccessClient>();

        private readonly Uri BaseUri;
        private readonly HttpClient HttpClient;

        private WebAccessClient(Uri baseUri)
        {
            this.BaseUri = new Uri(baseUri, ApiPath);
            // Thirty-minute timeout for every request of this client, uploads included; a timeout
            // surfaces as the HttpClient's cancellation exception, which Send does not convert.
            this.HttpClient = new HttpClient { Timeout = TimeSpan.FromMinutes(30) };
        }

        public static Task<WebAccessClient> GetByRegionCode(string regionCode)
        {
            // Not an async method: an unknown region throws at the call itself, before any Task is
            // returned.
            logger.Enter(regionCode);
            var url = RegistryHelper.GetValue(RegionUrlValuePrefix + regionCode, null);
            if (string.IsNullOrEmpty(url))
                throw new UploadServiceException(UploadServiceExceptionType.UnknownRegion, regionCode);
            if (!url.EndsWith("/"))
                url += "/";
            // GetOrAdd may run the factory more than once under concurrent first calls, but only
            // one instance is stored and returned for a URL.
            return Task.FromResult(Clients.GetOrAdd(url, u => new WebAccessClient(new Uri(u))));
        }

        public static Task<WebAccessClient> GetByConnectionCode(string connectionCode)
        {
            logger.Enter(connectionCode);
            // Example: connection code "eu-4711" yields region "EU" and so the registry value
            // "RegionUrl_EU".
            return GetByRegionCode(connectionCode.GetRegionCode());
        }

        public Task<UploadClientCheckConnectionCodesResponse> CheckConnectionCodes(string[] connectionCodes, CancellationToken cancellationToken)
        {
            logger.Enter();
            return Post<UploadClientCheckConnectionCodesResponse>("CheckConnectionCodes", new UploadClientCheckConnectionCodesRequest { ConnectionCodes = connectionCodes }, cancellationToken);
        }

        public Task<UploadClientGetSessionResponse> GetSession(string[] connectionCodes, Guid? subscriptionId, Guid? userId)
        {
            logger.Enter();
            // Uses CancellationToken.None, so this call ends only by a response, a failure or the
            // client timeout.
            return Post<UploadClientGetSessionResponse>("GetSession", new UploadClientGetSessionRequest { ConnectionCodes = connectionCodes, SubscriptionId = subscriptionId, UserId = userId }, CancellationToken.None);
        }

        public Task<UploadClientGetAuthorsResponse> GetAuthors(string sessionId, string language, CancellationToken cancellationToken)
        {
            logger.Enter();
            return Post<UploadClientGetAuthorsResponse>("GetAuthors", new UploadClientSessionRequest { SessionId = sessionId, Language = language }, cancellationToken);
        }

        public Task<UploadClientPrepareDictationResponse> PrepareDictationForUpload(string sessionId, string language, string authorId, string fileName, CancellationToken cancellationToken)
        {
            logger.Args(fileName).Enter();
            return Post<UploadClientPrepareDictationResponse>("PrepareDictationForUpload", new UploadClientPrepareDictationRequest { SessionId = sessionId, Language = language, AuthorId = authorId, FileName = fileName }, cancellationToken);
        }

        /// <summary>
        /// Sends the file's bytes as the request body; the stream is read to its end.
        /// </summary>
        public async Task UploadFile(string sessionId, string language, string blobId, Stream content, CancellationToken cancellationToken)
        {
            logger.Args(blobId).Enter();
            // Parameters go in the query string, each escaped, so "a b" is sent as "a%20b"; a null
            // language is sent as an empty value.
            var uri = new Uri(this.BaseUri, "UploadFile?sessionId=" + Uri.EscapeDataString(sessionId) + "&language=" + Uri.EscapeDataString(language ?? "") + "&blobId=" + Uri.EscapeDataString(blobId));
            var streamContent = new StreamContent(content);
            streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            // Length is read from the stream, so the stream must support it, as a file stream
            // does; the header gives the server the body size up front.
            streamContent.Headers.ContentLength = content.Length;
            // The response body is not read; the using only disposes it, and Send has already
            // thrown for an error status.
            using (var response = await Send(() => this.HttpClient.PostAsync(uri, streamContent, cancellationToken)).ConfigureAwait(false))
            {
            }
        }

        public Task<UploadClientFinalizeDictationResponse> FinalizeUploadedDictation(string sessionId, string language, string dictationId, string authorId, UploadFileInfo file, byte[] hash, CancellationToken cancellationToken)
        {
            logger.Args(dictationId).Enter();
            // The hash travels as Base64 text in the JSON body, next to the file name, size and
            // creation time taken from the UploadFileInfo.
            return Post<UploadClientFinalizeDictationResponse>("FinalizeUploadedDictation", new UploadClientFinalizeDictationRequest
            {
                SessionId = sessionId,
                Language = language,
                DictationID = dictationId,
                AuthorId = authorId,
                FileName = file.FileName,
                FileSize = file.Size,
                CreationTime = file.CreationTimeString,
                FileHash = Convert.ToBase64String(hash),
            }, cancellationToken);
        }

        private async Task<TResponse> Post<TResponse>(string action, object request, CancellationToken cancellationToken)
        {
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            // The request is started inside Send's lambda so that its transport failures fall
            // under Send's catch.
            using (var response = await Send(() => this.HttpClient.PostAsync(new Uri(this.BaseUri, action), content, cancellationToken)).ConfigureAwait(false))
            {
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The lambda builds the message, which holds the whole response body, only when
                // Debug is enabled.
                logger.Debug(() => $"{action}: {json}");
                return JsonConvert.DeserializeObject<TResponse>(json);
            }
        }

        /// <summary>
        /// A failed connection or an error status becomes an UploadServiceException.
        /// </summary>
        private static async Task<HttpResponseMessage> Send(Func<Task<HttpResponseMessage>> send)
        {
            HttpResponseMessage response;
            try
            {
                // Only HttpRequestException is converted; cancellation and timeout exceptions pass
                // through unchanged.
                response = await send().ConfigureAwait(false);
            }
            catch (HttpRequestException ex)
            {
                throw new UploadServiceException(UploadServiceExceptionType.ConnectionFailed, ex.GetBaseException().Message);
            }

            // Any 2xx status counts as success and the caller owns the response.
            if (response.IsSuccessStatusCode)
                return response;

            var status = response.StatusCode;
            var reason = $"{(int)status} {response.ReasonPhrase}";
            // Disposed here because the caller never receives a failed response.
            response.Dispose();
            logger.Error($"server answered {reason}");
            // 401 and 403 become AccessDenied without detail; any other status becomes ServerError
            // with text such as "500 Internal Server Error".
            if (status == HttpStatusCode.Unauthorized || status == HttpStatusCode.Forbidden)
                throw new UploadServiceException(UploadServiceExceptionType.AccessDenied);
            throw new UploadServiceException(UploadServiceExceptionType.ServerError, reason);
        }
    }
}
