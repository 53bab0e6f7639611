/*
 * Carries the state needed to finish or suspend a dictation: the session folders, the user, the
 * session, the target state, a new name and timing data, including an offset-adjusted current
 * time.
 */
using System;
using System.Collections.Generic;
using Zentevik.GALNENIA.SpeechExec.DictController;
using CyteTro.WebAccess.Web.Models;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class FinishOrSuspendParams
    {
        public  Dictionary<string, UserFolderWithAdditionalInfo> UserFolders;
        public string DomainUserName;
        public string SessionID;
        public enDictationState DictationState;
        public string NewDictationName;
        public DateTime RecorderOpenBeginTimeUtc;
        public int TimezoneOffsetInMinutes;
        /// <summary>
        /// The offset is subtracted, so a TimezoneOffsetInMinutes of -120 gives UtcNow plus two
        /// hours, and 60 gives UtcNow minus one hour.
        /// </summary>
        public DateTime UtcNowWithTimezoneOffset => DateTime.UtcNow.Subtract(TimeSpan.FromMinutes(TimezoneOffsetInMinutes));
    }
}
