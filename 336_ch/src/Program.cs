/*
 * Enables assembly initialization, then runs the process as a Windows service.
 */
using System.ServiceProcess;

using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.ModbusServer.Service;

internal static class Program
{
    private static void Main()
    {
        AssemblyInitialization.Enable();

        // Blocks until the service control manager stops the service.
        ServiceBase.Run(new ModbusServerService());
    }
}
