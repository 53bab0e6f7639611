/*
 * Holds the searchable fields of one dictation as flat settable properties, plus the source object
 * given to the constructor. StateGroup is not stored: each read maps the current State into a
 * group, so changing State changes StateGroup at once. Only Dictation is fixed after construction.
 */
using System;
using CyteTro.Service.Logic.DataAccess.Interfaces;
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.Service.Logic.DataAccess
{
    public class SearchDictation : ISearchDictation
    {
        public string ID { get; set; }
        public string Author { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Worktype { get; set; }
        public string Category { get; set; }
        public string Comment { get; set; }
        public string Keyword { get; set; }
        public string DPMBarcode { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Hierarchy { get; set; }
        public string Department { get; set; }
        public DateTime? CreateDateTime { get; set; }
        public DateTime UploadDateTime { get; set; }
        public DateTime LastChangeDateTimeUtc { get; set; }
        public int TSLastDictationErrorCode { get; set; }
        public int SoundLengthInMsec { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Mapped from State on every read. For example, State set to (int)DictationState.Queued
        /// yields DictationStates.StateGroupSuspended, and (int)DictationState.Submitted yields 30.
        /// </summary>
        public int StateGroup
        {
            get
            {
                switch (State)
                {
                    case (int)DictationState.Created:
                    case (int)DictationState.Saved:
                    case (int)DictationState.Subscribed:
                        return DictationStates.StateGroupPending;
                    case (int)DictationState.InProduction:
                    case (int)DictationState.SupportRequired:
                    case (int)DictationState.Stopped:
                    case (int)DictationState.Planned:
                    case (int)DictationState.ToTranscribe:
                    case (int)DictationState.Queued:
                    case (int)DictationState.Assigned:
                        return DictationStates.StateGroupSuspended;
                    case (int)DictationState.Finished:
                    case (int)DictationState.Submitted:
                    case (int)DictationState.PendingApproval:
                        return 30;
                    default:
                        // Any State matching none of the thirteen listed enum members falls into
                        // group 0.
                        return 0;
                }
            }
        }
        public int State { get; set; }
        public string FolderID { get; set; }

        /// <summary>
        /// Set only by the constructor; typed as object, so callers must cast it to use it.
        /// </summary>
        public object Dictation { get; private set; }

        /// <summary>
        /// Stores the given object as is, null included; none of the other properties are filled
        /// from it.
        /// </summary>
        public SearchDictation(object dictation)
        {
            this.Dictation = dictation;
        }
    }
}
