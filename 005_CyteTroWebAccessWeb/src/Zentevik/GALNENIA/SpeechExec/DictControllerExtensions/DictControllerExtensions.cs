/*
 * Fetches a dictation file manager through the control's ref-based getter, returning null if the
 * getter leaves it unset.
 */
using System.Security.Cryptography;

using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.DictControllerExtensions
{
  public static class DictControllerExtensions
  {
    public static IDictationFileManager GetDictationControllerFileManager(this IDictationPropertyControl dc)
    {
      IDictationFileManager dfm = null;
      dc.GetDictationFileManager(ref dfm);
      return dfm;
    }
  }
}
