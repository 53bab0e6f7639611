/*
 * Holds the cached metadata of one dictation: who recorded it and where it sits, its state,
 * priority and timing, its descriptive and custom text fields, its encryption flag and audio
 * header, and the UTC times at which its audio and XML files last changed. It holds data only,
 * with no logic, so callers fill and read the properties.
 */
using System;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.Service.Logic.Audio;

namespace CyteTro.WebAccess.Web.CacheManagement
{
    public class DictationCacheItem
    {
        public string Name { get; set; }
        public string Hierarchy { get; set; }
        public string Author { get; set; }
        public enDictationState State { get; set; }
        public int Priority { get; set; }
        public string Worktype { get; set; }
        public bool HasAttachment { get; set; }
        /// <summary>
        /// Length in milliseconds as an int, so the largest value it can hold is about 24.8 days
        /// (2^31 ms).
        /// </summary>
        public int SoundLengthInMsec { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime UploadDateTime { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
        public string Comment { get; set; }
        public string Department { get; set; }
        public string DPMBarcode { get; set; }
        public string Keyword { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public bool IsEncrypted { get; set; }

        public AudioHeaderData AudioHeaderData { get; set; }

        /// <summary>
        /// The audio timestamp is not nullable, so an item that never had it set reports
        /// DateTime.MinValue. The XML timestamp below can be null.
        /// </summary>
        private DateTime _AudioFileLastChangedDateTimeUtc;
        public DateTime AudioFileLastChangedDateTimeUtc
        {
            get { return _AudioFileLastChangedDateTimeUtc; }
            set { _AudioFileLastChangedDateTimeUtc = value; }
        }

        private DateTime? _XmlFileLastChangedDateTimeUtc;
        public DateTime? XmlFileLastChangedDateTimeUtc
        {
            get { return _XmlFileLastChangedDateTimeUtc; }
            set
            {
                _XmlFileLastChangedDateTimeUtc = value;
            }
        }
    }
}
