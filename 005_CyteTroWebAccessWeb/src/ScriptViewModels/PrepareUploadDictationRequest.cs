namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    /// <summary>
    /// Sent by client script to ask the server to get a file ready for upload.
    /// </summary>
    public class PrepareUploadDictationRequest
    {
        /// <summary>
        /// SUPPLIED BY THE CLIENT - file location as reachable by the server
        /// </summary>
        public virtual string FilePath { get; set; }

        /// <summary>
        /// AuthorID given by the client - to set the Author of the dictation(s) and
        /// to force using this authorID as the default one in the future uploads
        /// </summary>
        public virtual string AuthorID { get; set; }

        /// <summary>
        /// Selects processing the input data as dictation or as attachment
        /// </summary>
        public bool IsAttachment { get; set; }

        /// <summary>
        /// when IsAttachment is true, this tells to whom the attachment belongs
        /// </summary>
        public string DictationID { get; set; }
    }
}
