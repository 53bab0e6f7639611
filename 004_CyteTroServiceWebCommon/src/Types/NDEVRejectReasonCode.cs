/*
 * Specific codes run from 2000 to 2006 and NDEVOther is 20000, mirroring TSRejectReasonCode's
 * 1000s and 10000 layout.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum NDEVRejectReasonCode
    {
        NDEVSRNotEnabled = 2000,
        NDEVLanguageNotSupported = 2001,
        NDEVErrorFromNuance = 2002,
        NDEVAudioFormatNotSupported = 2003,
        NDEVAudioChunkingFailed = 2004,
        NDEVAudioLengthTooShort = 2005,
        NDEVNotEnoughCredit = 2006,
        NDEVOther = 20000
    }
}
