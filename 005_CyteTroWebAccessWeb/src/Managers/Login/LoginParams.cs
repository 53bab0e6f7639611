namespace CyteTro.WebAccess.Web.Managers.Login
{
    /// <summary>
    /// What a login needs besides the user: the ID of the ASP.NET session the user logs in with,
    /// which the licence seat is bound to.
    /// </summary>
    public class LoginParams
    {
        public string SessionID { get; private set; }

        public LoginParams(string sessionId)
        {
            SessionID = sessionId;
        }
    }
}
