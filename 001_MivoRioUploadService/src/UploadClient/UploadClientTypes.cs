/*
 * Request and response shapes for the upload client's server calls. A connection-code check sends
 * codes and gets a subset back, and a session lookup sends codes with optional subscription and
 * user ids and gets session details. Both dictation requests inherit SessionId and Language from
 * the session request. Preparing a file returns a DictationID and BlobId, and finalizing sends
 * that DictationID back with the file's size, creation time and hash, answered by the dictation's
 * name.
 */
using System;

namespace CyteTro.WebAccess.Web.UploadClient
{
    // Requests and answers of the web access server's upload-client calls, sent as JSON.

    public enum UploadClientUserRole
    {
        /// <summary>
        /// Numbering starts at 1, so a default zero Role matches neither member.
        /// </summary>
        Author = 1,
        Transcriptionist = 2,
    }

    public class UploadClientCheckConnectionCodesRequest
    {
        public string[] ConnectionCodes { get; set; }
    }

    public class UploadClientCheckConnectionCodesResponse
    {
        /// <summary>
        /// The asked codes that are still valid.
        /// </summary>
        public string[] ConnectionCodes { get; set; }
    }

    public class UploadClientGetSessionRequest
    {
        public string[] ConnectionCodes { get; set; }
        /// <summary>
        /// Nullable, so a lookup can leave the subscription or user unset and rely on the codes
        /// alone.
        /// </summary>
        public Guid? SubscriptionId { get; set; }
        public Guid? UserId { get; set; }
    }

    public class UploadClientGetSessionResponse
    {
        /// <summary>
        /// Set when exactly one session was found.
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Null when no one is logged in with the asked codes.
        /// </summary>
        public UploadClientGetSessionResponse_SessionDetails[] Sessions { get; set; }
    }

    /// <summary>
    /// One entry per found session, carrying its subscription, user, role and language.
    /// </summary>
    public class UploadClientGetSessionResponse_SessionDetails
    {
        public string ConnectionCode { get; set; }
        public Guid SubscriptionId { get; set; }
        public string SubscriptionName { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public UploadClientUserRole Role { get; set; }
        public string Language { get; set; }
    }

    public class UploadClientSessionRequest
    {
        public string SessionId { get; set; }
        public string Language { get; set; }
    }

    public class UploadClientGetAuthorsResponse
    {
        /// <summary>
        /// Nullable, so the answer can leave the user's role unstated.
        /// </summary>
        public bool? IsTranscriptionist { get; set; }
        public UploadClientGetAuthorsResponse_AuthorDetails[] Authors { get; set; }
    }

    public class UploadClientGetAuthorsResponse_AuthorDetails
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class UploadClientPrepareDictationRequest : UploadClientSessionRequest
    {
        public string AuthorId { get; set; }
        public string FileName { get; set; }
    }

    public class UploadClientPrepareDictationResponse
    {
        public string DictationID { get; set; }
        public string BlobId { get; set; }
    }

    public class UploadClientFinalizeDictationRequest : UploadClientSessionRequest
    {
        public string DictationID { get; set; }
        public string AuthorId { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// A long, so file sizes past the int range still fit.
        /// </summary>
        public long FileSize { get; set; }
        public string CreationTime { get; set; }
        /// <summary>
        /// SHA-256 of the uploaded bytes, base64.
        /// </summary>
        public string FileHash { get; set; }
    }

    public class UploadClientFinalizeDictationResponse
    {
        public string DictationName { get; set; }
    }
}
