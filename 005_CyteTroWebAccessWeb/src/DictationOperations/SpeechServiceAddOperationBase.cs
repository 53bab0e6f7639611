/*
 * Shared logic for posting a new dictation to the speech service. DoOperation calls
 * CallSpeechService("POST"), which builds the URL and then calls PreprocessSpeechServiceRequest.
 * That method gives the dictation a fresh GUID, builds the JSON body, lets the subclass add
 * speaker and language fields, and writes the body to the request stream. Subclasses supply only
 * _RequestedState and those custom fields.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.ScriptViewModels;
using SpeechService.Common.Data;
using Logger = Zentevik.GALNENIA.SpeechExec.Trace;

namespace CyteTro.WebAccess.Web.DictationOperations
{
    public abstract class SpeechServiceAddOperationBase<TRequest> : SpeechServiceOperationBase<TRequest>
        where TRequest : EditDictationRequest
    {
        /// <summary>
        /// Rebuilt on every request in PreprocessSpeechServiceRequest. Subclasses fill it only
        /// inside SetSpeechServerDictationCustomProperties.
        /// </summary>
        protected NewSpeechServiceDictation _NewSpeechServiceDictation;

        protected abstract enDictationState _RequestedState { get; }

        public SpeechServiceAddOperationBase(TRequest request)
            : base(request)
        {
            Logger.LogEnter();
        }

        protected virtual void SetSpeechServerDictationCustomProperties()
        {
            //does nothing, the child can override to set the specific properties
        }

        protected Guid CreateNewDictationId()
        {
            Logger.LogEnter();

            Guid uniqueDictationId = Guid.NewGuid();
            _DictInfo.DictationId = uniqueDictationId.ToString();

            // Saved at once because ShouldSaveModifiedDictInfo is false for speech service
            // operations, so Execute would not persist the new id.
            // RecallDictationFromMivoRioService later puts this stored id into its URL.
            _DictInfo.SaveDictationProperties();

            return uniqueDictationId;
        }

        protected override void PreprocessSpeechServiceRequest()
        {
            Logger.LogEnter();

            // The content type has to be set before GetRequestStream below opens the body.
            _SpeechServiceRequest.ContentType = "application/json";

            //create new speech server dictation object
            _NewSpeechServiceDictation = new NewSpeechServiceDictation
            {
                DictationType = SpeechService.Common.Enums.SpeechServiceDictationType.DSS,
                DictationReferenceType = SpeechService.Common.Enums.SpeechServiceDictationReferenceType.File,
                DictationUri = _DictationFullPath,
                DictationID = CreateNewDictationId(),
                RequestedState = (int)_RequestedState,
                LocalHashInBase64 = Base64Helper.ToBase64(FileHelper.ComputeHash(_DictationFullPath + ".xml"))
            };

            SetSpeechServerDictationCustomProperties(); //virtual method that may do something specific to the child

            //add the json object to the request
            using (StreamWriter streamWriter = new StreamWriter(_SpeechServiceRequest.GetRequestStream()))
            {
                // The body is written fully before CallSpeechService calls GetResponse.
                string json = JsonConvert.SerializeObject(_NewSpeechServiceDictation);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        protected override void DoOperation()
        {
            Logger.LogEnter();
            CallSpeechService("POST");
        }
    }
}
