/*
 * Runs the service interactively when the first argument is "console" in any letter case, keeping
 * the Server singleton started until ENTER is pressed. Otherwise it runs under the Windows service
 * control manager through WindowsService.
 */
using System;
using System.ServiceProcess;

namespace MivoRio.LocalService
{
    class Program
    {
        public const string ServiceName = "ZentevikMivoRioLocalService";

        static void Main(string[] args)
        {
            bool isConsole = (args.Length >= 1) && (string.Compare(args[0], "console", true) == 0);

            if (isConsole)
            {
                Console.WriteLine(ServiceName);
                Server.Instance.Start();
                Console.WriteLine("Press ENTER to stop");
                Console.ReadLine();
                Server.Instance.Stop();
            }
            else
            {
                ServiceBase.Run(new WindowsService());
            }
        }
    }
}
