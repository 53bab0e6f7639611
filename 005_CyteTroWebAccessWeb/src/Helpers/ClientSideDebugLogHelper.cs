/*
 * Collects server-side debug entries, each prefixed with a millisecond timestamp and a [Server]
 * tag, in memory, but only if logging was enabled at construction.
 */
using System;
using System.Collections.Generic;

namespace CyteTro.WebAccess.Web.Helpers
{
    public class ClientSideDebugLogHelper
    {
        List<string> Logs;
        bool loggingEnabled;

        public ClientSideDebugLogHelper(bool serverSideLoggingEnabled)
        {
            Logs = new List<string>();
            loggingEnabled = serverSideLoggingEnabled;
        }

        public void Add(string logEntry)
        {
            if (loggingEnabled)
            {
                Logs.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [Server] " + logEntry);
            }
        }

        /// <summary>
        /// Returns the live list itself, so later Add calls show up in it.
        /// </summary>
        public List<string> GetLogs()
        {
            return Logs;
        }
    }
}
