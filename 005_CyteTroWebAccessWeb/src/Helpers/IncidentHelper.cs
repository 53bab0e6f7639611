using System;
using System.Web;

namespace CyteTro.WebAccess.Web.Helpers
{
    /// <summary>
    /// Logs a server error under a new incident number and gives back an exception for the client
    /// that carries only that number, so no server detail reaches the browser.
    /// </summary>
    public static class IncidentHelper
    {
        public static Exception LogExceptionWithIncidentNumberAndCreateSimplifiedExceptionForClient(Exception e)
        {
            string incidentNumber = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            Zentevik.GALNENIA.SpeechExec.Trace.LogError("Incident number: " + incidentNumber, e);
            return new HttpException(500, "Internal server error. Incident number: " + incidentNumber);
        }
    }
}
