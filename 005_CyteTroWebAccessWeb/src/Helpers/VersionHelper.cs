namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// The version of the web application, as reported to the recorder client.
    /// </summary>
    public static class VersionHelper
    {
        public static string Version
        {
            get { return typeof(VersionHelper).Assembly.GetName().Version.ToString(); }
        }
    }
}
