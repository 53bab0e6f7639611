using CyteTro.WebAccess.Web.InfoProvider;
using CyteTro.WebAccess.Web.ScriptViewModels;
using SpeechService.Common.Exceptions;
using System;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.IO;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public abstract class SpeechServiceOperationBase<TRequest> : DictationOperationBase<TRequest, EditDictationResult>
        where TRequest : EditDictationRequest
    {
        /// <summary>
        /// This is converted to milliseconds for HttpWebRequest.Timeout.
        /// </summary>
        private const int SpeechServiceRequestTimeoutSeconds = 30;
        protected HttpWebRequest _SpeechServiceRequest;
        protected String _SpeechServiceUrl;
        protected String _ErrorCode;
        protected String _DictationEncryptedErrorCode;

        /// <summary>
        /// On success, CallSpeechService rereads the properties the service changed; saving the
        /// local copy would overwrite them.
        /// </summary>
        protected override bool ShouldSaveModifiedDictInfo
        {
            get { return false; }
        }

        protected virtual void PreprocessSpeechServiceRequest()
        {
        }

        protected virtual void SetSpeechServiceRequestUrlPostfix()
        {
        }

        public SpeechServiceOperationBase(TRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        protected void CallSpeechService(string requestMethod)
        {
            Logger.LogEnter();

            // A trailing slash on the configured URL is trimmed so the path has a single
            // separator.
            _SpeechServiceUrl = _UserInfoProvider.SpeechServiceURL.TrimEnd(new char[] { '/' }) + "/dictations";
            SetSpeechServiceRequestUrlPostfix();
            // This assumes Windows authentication; the request is sent as the calling user, using
            // default credentials.
            WindowsIdentity callerUser = (WindowsIdentity)HttpContext.Current.User.Identity;

            //creates the web request
            using (callerUser.Impersonate())
            {
                _SpeechServiceRequest = HttpWebRequest.Create(_SpeechServiceUrl) as HttpWebRequest;
                if (_SpeechServiceRequest == null)
                {
                    throw new NullReferenceException("Request is not an http request");
                }

                _SpeechServiceRequest.Method = requestMethod;
                _SpeechServiceRequest.Timeout = SpeechServiceRequestTimeoutSeconds * 1000;
                _SpeechServiceRequest.KeepAlive = true;
                _SpeechServiceRequest.UseDefaultCredentials = true;
                PreprocessSpeechServiceRequest();
                HttpWebResponse resp = null;

                try
                {
                    resp = _SpeechServiceRequest.GetResponse() as HttpWebResponse;
                }
                catch (WebException ex)
                {
                    Logger.LogError(ex);
                    // On an HTTP error the response is taken from the exception so that the status
                    // can choose the user error code; the exception is then rethrown.
                    resp = ex.Response as HttpWebResponse;

                    HttpStatusCode? statusCode = resp?.StatusCode;
                    if(statusCode != null)
                    {
                        switch(statusCode.GetValueOrDefault())
                        {
                            case HttpStatusCode.BadRequest:
                                ProcessBadRequest(resp);
                                break;
                            case HttpStatusCode.Unauthorized:
                                _ErrorCode = "SpeechServiceAuthenticationFailed";
                                break;
                        }
                    }

                    // The response is closed so its connection goes back to the pool.
                    resp?.Close();
                    // The rethrow reaches Execute, which reads the updated _ErrorCode through the
                    // ErrorCode override.
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    throw;
                }

                if (resp == null)
                {
                    Logger.LogError("SpeechService call's response is null. SpeechService url: " + _SpeechServiceUrl);
                    throw new NullReferenceException("Received 'null' response from the following " + requestMethod
                        + " request: " + _UserInfoProvider.SpeechServiceURL);
                }

                HttpStatusCode responseStatus = resp.StatusCode;
                resp.Close();
                if (responseStatus == HttpStatusCode.OK)
                {
                    // A successful call changes the dictation properties on the server, so they
                    // are reloaded and cached again.
                    GetDictationProps();
                    UpdateItemInCache();
                }
                else
                {
                    Logger.LogError("SpeechService call's response is " + responseStatus + ". SpeechService url: " + _SpeechServiceUrl);
                    // Statuses other than OK that did not throw are also treated as failures.
                    throw new MivoRioServiceConnectionException(_SpeechServiceUrl, responseStatus.ToString());
                }
            }
        }

        private void ProcessBadRequest(HttpWebResponse response)
        {
            //The SpeechService will return a specific ResultSubCode (currently 3) when a dictation is DRM protected. 
            //Ideally we should make this error code more parameterized so it can be used for other errors as well,  
            //but in our case for now multiple 400 errors would just mean this error message so it's not a problem for now.
            //We might want to approach something like aggregate child exceptions on SpeechService side and serialize them 
            //in BadRequest's content json( when there will be other than DRM exceptions that can occur). 
            //Http 400 expected results on our end:
            //  400:"ResultSubCode":3 =      target file is DRM protected
            //  400:"ResultSubCode":other = general error
            //  400: no result subcode =     request format wrong, it happens quite frequently due to lack of OPS
            //                               proper input validation (e.g. brackets in dictation names are rejected as bad request)
            //  no response or any other code = general error
            try
            {
                if (response == null)
                    return;
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (var sr = new System.IO.StreamReader(responseStream, System.Text.Encoding.UTF8))
                    {
                        string json = sr.ReadToEnd();
                        var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(json);

                        // With no ResultSubCode this returns 0, so the general error stays in
                        // place.
                        int resultSubCode = jsonObj.Value<int>("ResultSubCode");
                        if (resultSubCode == 3) //If resultsubcode is equal to 3 we show Dictationencrypted error, else we show general error
                        {
                            _ErrorCode = _DictationEncryptedErrorCode;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A body that cannot be parsed keeps the general error code, and the original
                // WebException is still rethrown.
                Logger.LogError(ex);
            }
        }
    }
}
