namespace CyteTro.Service.Web.Common.Types
{
    /// <summary>
    /// Specific codes run from 1000 up, MSTNotEnabledInCyteTro is 1, and Other is 10000.
    /// </summary>
    public enum TSRejectReasonCode
    {
        MSTNotEnabledInCyteTro = 1,
        BadAudioQuality = 1000,
        NotEnoughCredit = 1001,
        UnsupportedLanguage = 1002,
        SpeakerNumberMismatchFullCreditBack = 1003,
        SpeakerNumberMismatchChargeAnalysisFee = 1004,
        Other = 10000
    }
}
