using Zentevik.GALNENIA.SpeechExec.BackEnd.BackEndProxy;
using Zentevik.GALNENIA.SpeechExec.Shared;
using CyteTro.Service.Web.Common;
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.WebAccess.Web.InfoProvider
{
  
  public class WebAccessUserDescriptor : IUserDescriptor
  {
    
    public enWorklistUserRoleEnum Role { get; }

    
    public string UserName { get; }

    
    
    
    
    /// <summary>
    /// Maps the web role back to the back-end role, the reverse of the mapping in
    /// UserAndGroupSettingRetriever. Author stays Author and Transcriptionist becomes Typist.
    /// </summary>
    public WebAccessUserDescriptor(string userName, UserRole role)
    {
      UserName = userName;
      if (role == UserRole.Author)
      {
        Role = enWorklistUserRoleEnum.Author;
      }
      else if (role == UserRole.Transcriptionist)
      {
        Role = enWorklistUserRoleEnum.Typist;
      }
      else
      {
        // Any other web role falls back to Author rather than failing.
        Role = enWorklistUserRoleEnum.Author;
      }
    }
  }
}
