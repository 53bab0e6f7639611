/*
 * Finish or suspend request that also carries an attachment's Base64 hash and its encrypted size
 * in bytes.
 */
namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class FinishOrSuspendAndAttachToDictationRequest : FinishOrSuspendDictationRequest
    {
        public string AttachmentFileHashInBase64 { get; set; }
        public long EncryptedAttachmentFileSizeInBytes { get; set; }
    }
}
