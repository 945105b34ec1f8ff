using ch.AlraBex.Lantaria.Initialization;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.ModbusServer.Service
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // This runs before the service is built, so the assembly setup is in place before the
            // constructor touches any other library.
            AssemblyInitialization.Enable();

            // ServiceBase.Run blocks until the service stops, so the static fields of the service
            // stay alive for the whole life of the process.
            ServiceBase.Run(new ServiceBase[] { new ModbusServerService() });
        }
    }
}
