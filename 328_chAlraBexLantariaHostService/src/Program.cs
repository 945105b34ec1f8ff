/*
 * Maps one command-line switch to one service action: running LanneNo as a service, installing or
 * uninstalling it, starting or stopping it through the service manager, or printing usage. An
 * exception from the chosen action is logged as fatal, its message printed and the exit code set
 * to 1.
 */
using System;
using System.IO;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;

namespace ch.AlraBex.Lantaria.HostService
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(string[] args)
        {
            try
            {
                var eCmdLineAction = ServiceCmdLineParser.ParseServiceCommandLine(args);
                switch (eCmdLineAction)
                {
                    case ServiceCmdLineAction.Run:
                        {
                            // The handler is attached only in the Run case, where the service's
                            // own threads run inside this process.
                            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledExceptionHandler;

                            // Blocks until the service stops, dispatching control requests to
                            // LanneNo.
                            System.ServiceProcess.ServiceBase.Run(new System.ServiceProcess.ServiceBase[] { new LanneNo() });
                            break;
                        }
                    case ServiceCmdLineAction.Install:
                        {
                            // Registers the space-free SERVICE_NAME with the spaced display name
                            // and automatic start, pointing at LanneNo.exe beside this assembly.
                            ServiceManager.Install(LanneNo.SERVICE_NAME, LanneNo.SERVICE_DISPLAY_NAME, GetHostServiceFilePath(),
                                                   System.ServiceProcess.ServiceStartMode.Automatic, null);
                            break;
                        }
                    case ServiceCmdLineAction.Uninstall:
                        {
                            ServiceManager.Uninstall(LanneNo.SERVICE_NAME);
                            break;
                        }
                    case ServiceCmdLineAction.Start:
                        {
                            ServiceManager.StartService(LanneNo.SERVICE_NAME);
                            Console.WriteLine("Service [" + LanneNo.SERVICE_NAME + "] started.");
                            break;
                        }
                    case ServiceCmdLineAction.Stop:
                        {
                            ServiceManager.StopService(LanneNo.SERVICE_NAME);
                            Console.WriteLine("Service [" + LanneNo.SERVICE_NAME + "] stopped.");
                            break;
                        }
                    case ServiceCmdLineAction.Help:
                        {
                            // The first element is the executable path, so a path ending in
                            // LanneNo.exe prints "Usage: LanneNo ...".
                            var strExeName = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
                            Console.WriteLine("Usage: " + strExeName + " [-i] [-u] [-start] [-stop] [-help or -?]");
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LoggerProvider.GetLogger("LanneNo").Fatal(ex, "An unhandled exception has been thrown. Server exiting.");
                Console.WriteLine(ex.Message);
                Environment.ExitCode = 1;
            }
        }

        private static string GetHostServiceFilePath()
        {
            // If no directory can be found, combining with the empty string yields just the file
            // name.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, @"LanneNo.exe");
        }

        /// <summary>
        /// Only logs; it does not keep the runtime from ending the process afterwards.
        /// </summary>
        private static void CurrentDomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; such objects get a generic message
            // instead.
            if (e.ExceptionObject is Exception ex)
            {
                LoggerProvider.GetLogger("LanneNo").Fatal(ex, "An unhandled exception has been thrown. Server exiting.");
            }
            else
            {
                LoggerProvider.GetLogger("LanneNo").Fatal("An unknown unhandled exception has been thrown. Server exiting.");
            }
        }
    }
}
