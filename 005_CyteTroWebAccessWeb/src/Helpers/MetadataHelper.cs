/*
 * Stores string key/value pairs in a per-user Metadata.xml, shaped like <Metadata><M
 * K="Filesequence" V="0001"/></Metadata>. Every SetValue, GetValue or DeleteEntry call opens the
 * file from disk again; writes load, change and save the whole document. Nothing is cached between
 * calls. A missing file is created empty on first access, so reads return an empty dictionary
 * rather than failing. UserName, when set, chooses which user's folder holds the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core.Extensions;
using Trace = Zentevik.GALNENIA.SpeechExec.Trace;
using CyteTro.Core.Web;
using CyteTro.WebAccess.Web.InfoProvider;


namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Class for managing metadata.xml
    /// metada.xml lies in user specific folder. It stores information about dictation and is used for constructing
    /// dictation file and folder name.
    /// </summary>
    public class MetadataHelper
    {
        /// <summary>
        /// These constants are the K attribute values used as metadata keys.
        /// </summary>
        public const string FilenameMetadata = "Filename";
        public const string FilesequenceMetadata = "Filesequence";
        public const string FinishStateMetadata = "FinishState";
        public const string LastDMSessionIdMetadata = "LastDMSessionId";
        public const string DictationIDMetadata = "DictationID";
        public const string FinishStartTimeUtcMetadata = "FinishStartTimeUtc";
        public const string FinishErrorMetadata = "FinishError";
        public const string CopiedStateMetadata = "CopiedState";
        public const string OldDictationIDMetadata = "OldDictationID";
        public const string DirectoryIDMetadata = "DirectoryID";
        public const string HierarchyMetadata = "Hierarchy";
        public const string LastModificationDateTimeMetadata = "LastModificationDateTime";
        public const string DictationStateMetadata = "DictationState";
        public const string MainDocumentFileExtensionMetadata = "MainDocumentFileExtension";
        private UserInformationProvider _userInfoProvider;

        /// <summary>
        /// With UserName set, the file is RecordingRootPath/UserName/Metadata.xml; with it null or
        /// empty, the file sits in the current user's RecordingRootPathForUser.
        /// </summary>
        private string MetadataFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    return Path.Combine(_userInfoProvider.RecordingRootPath, UserName, "Metadata.xml");
                }

                return Path.Combine(_userInfoProvider.RecordingRootPathForUser, "Metadata.xml");
            }
        }

        /// <summary>
        /// Changing UserName between calls redirects all later reads and writes to another user's
        /// file.
        /// </summary>
        public string UserName { get; set; }

        public MetadataHelper()
        {
            Trace.LogEnter(nameof(MetadataHelper), nameof(MetadataHelper));
            _userInfoProvider = OF.GetInstance<UserInformationProvider>();
        }

        /// <summary>
        /// Adds the key if it is absent, or overwrites V on the first entry with that key.
        /// </summary>
        public void SetValue(string key, string value)
        {
            Trace.LogEnter(nameof(MetadataHelper), nameof(SetValue));
            WriteMetadataFile(key, false, value);
        }

        public string GetValue(string key)
        {
            Trace.LogEnter(nameof(MetadataHelper), nameof(GetValue));
            var dictionary = ReadMetadataFile();
            return dictionary.GetValueIfExist(key);
        }

        /// <summary>
        /// Removes only the first entry with that key; an absent key leaves the content unchanged,
        /// but the file is still saved.
        /// </summary>
        public void DeleteEntry(string key)
        {
            Trace.LogEnter(nameof(MetadataHelper), nameof(DeleteEntry));
            WriteMetadataFile(key, true, null);
        }

        private void CreateEmptyMetadataFile()
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(MetadataHelper), nameof(ReadMetadataFile));
            var doc = new XmlDocument();

            // The file is created holding only an empty Metadata root element.
            var root = doc.CreateElement("", "Metadata", "");
            doc.AppendChild(root);

            doc.Save(MetadataFilePath);
        }

        private Dictionary<string, string> ReadMetadataFile()
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(MetadataHelper), nameof(ReadMetadataFile));
            var returnDictionary = new Dictionary<string, string>();
            // A missing file is created here, so the first read both writes an empty file and
            // returns no entries.
            if (!DirectoryHelper.CommonFastFileExists(MetadataFilePath))
            {
                CreateEmptyMetadataFile();
                return returnDictionary;
            }
            var doc = new XmlDocument();
            doc.Load(MetadataFilePath);

            var iterator = doc.CreateNavigator().Select("Metadata/M");

            while (iterator.MoveNext())
            {
                var key = iterator.Current.GetAttribute("K", "");
                // GetAttribute returns an empty string for a missing K or V, so such entries
                // appear with empty keys or values.
                var value = iterator.Current.GetAttribute("V", "");

                // Dictionary.Add throws ArgumentException if two M elements share the same K
                // value.
                returnDictionary.Add(key, value);
            }

            return returnDictionary;
        }

        private void WriteMetadataFile(string key, bool delete, string value = null)
        {
            Zentevik.GALNENIA.SpeechExec.Trace.LogEnter(nameof(MetadataHelper), nameof(WriteMetadataFile));

            if (!DirectoryHelper.CommonFastFileExists(MetadataFilePath))
            {
                CreateEmptyMetadataFile();
            }

            var doc = new XmlDocument();
            doc.Load(MetadataFilePath);

            var metadataIterator = doc.CreateNavigator().Select("Metadata");

            // If the document has no Metadata root, nothing is changed, but the document is still
            // saved back.
            if (metadataIterator.MoveNext())
            {
                var keyIterator = metadataIterator.Current.Select("M");
                XPathNavigator keyNode = null;
                while (keyIterator.MoveNext())
                {
                    // The search stops at the first match, so later duplicates of the same key are
                    // never updated or deleted.
                    if (keyIterator.Current.GetAttribute("K", "") == key)
                    {
                        keyNode = keyIterator.Current;
                        break;
                    }
                }

                if (keyNode != null)
                {
                    // Key exists
                    if (delete)
                    {
                        keyNode.DeleteSelf();
                    }
                    else
                    {
                        keyNode.MoveToAttribute("V", "");
                        keyNode.SetValue(value);
                    }
                }
                else
                {
                    // Key does not exists
                    if (!delete)
                    {
                        // AppendChildElement does not move the navigator. The code therefore moves
                        // to the first child and walks to the last sibling, which is the new M,
                        // before adding K and V. For example, with children M1 and M2, the
                        // appended M3 is reached by MoveToChild landing on M1 and the loop
                        // stepping to M3.
                        metadataIterator.Current.AppendChildElement("", "M", "", null);
                        metadataIterator.Current.MoveToChild(XPathNodeType.Element);
                        while (metadataIterator.Current.MoveToNext(XPathNodeType.Element))
                        {
                        }
                        metadataIterator.Current.CreateAttribute("", "K", "", key);
                        metadataIterator.Current.CreateAttribute("", "V", "", value);
                    }
                }
            }


            doc.Save(MetadataFilePath);
        }
    }
}
