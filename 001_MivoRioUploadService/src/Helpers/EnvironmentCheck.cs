namespace MivoRio.UploadService.Helpers
{
    using System.Diagnostics;
    using System.Linq;
    using NLog;

    /// <summary>
    /// Other download programs that take the recorder's files; while one of them runs no upload starts.
    /// The process names are the programs' names as the method names give them.
    /// </summary>
    static class EnvironmentCheck
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public static bool IsSpeechExecRunning()
        {
            return IsAnyRunning("SpeechExec");
        }

        public static bool IsDPMConnect_Or_IsDPMTransferManager_Running()
        {
            return IsAnyRunning("DPMConnect", "DPMTransferManager");
        }

        private static bool IsAnyRunning(params string[] processNames)
        {
            logger.Enter(processNames);
            bool running = processNames.Any(name => Process.GetProcessesByName(name).Any());
            logger.Debug(() => $"running: {running}");
            return running;
        }
    }
}
