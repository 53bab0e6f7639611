using System.ServiceProcess;

namespace MivoRio.LocalService
{
    /// <summary>
    /// The Windows service: runs the server as console mode does, from service start to service stop.
    /// </summary>
    internal class WindowsService : ServiceBase
    {
        public WindowsService()
        {
            ServiceName = Program.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            Server.Instance.Start();
        }

        protected override void OnStop()
        {
            Server.Instance.Stop();
        }
    }
}
