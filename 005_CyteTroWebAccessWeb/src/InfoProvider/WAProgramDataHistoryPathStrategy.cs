/*
 * Gives the back end its dictation history folder by reading DictationHistoryPath from the
 * UserInformationProvider that OF.GetInstance returns, on every access.
 */
using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy.DictationHistory;

namespace CyteTro.WebAccess.Web.InfoProvider
{
  
  public class WAProgramDataHistoryPathStrategy : IHistoryPathStrategy
  {
    
    public string HistoryFilesPath => CyteTro.Core.Web.OF.GetInstance<UserInformationProvider>().DictationHistoryPath;

    
    
    public WAProgramDataHistoryPathStrategy()
    {
    }
  }
}
