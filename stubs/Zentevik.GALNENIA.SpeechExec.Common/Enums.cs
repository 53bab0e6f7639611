// Stand-in for enums and setting IDs of the maker's common library (not available): the values the
// web app uses.
namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
	public enum DictationSubType
	{
		None = 0,
		Live = 1,
	}
}

namespace Zentevik.GALNENIA.SpeechExec.Common.IDs
{
	/// <summary>The ID attribute of a Setting element in the system and user settings files is one of these names.</summary>
	public enum SettingIDs
	{
		User_RolesCreated,
		Enterprise_System_Variables,
		Enterprise_IsSpeechServiceEnabled,
		Enterprise_SpeechServiceUrl,
		Enterprise_IsSpeechServiceTSEnabled,
		Enterprise_IsSpeechServiceMultiSpeakerTSEnabled,
		Enterprise_IsSpeechServiceSREnabled,
		Enterprise_SpeechServiceAllowedSRLanguageCodes,
		Audio_AutoBackspaceEnabled,
		Audio_AutoBackspaceSeconds,
		Audio_WindingSpeed,
		Dict_ArchiveWhenFinishedTrans,
	}
}
