/*
 * Hosts the platform as a Windows service. The constructor builds the shared environment, and the
 * host's start and stop callbacks pass it to the default boot object.
 */
#region Using Directives

using Lantaria.Server.WindowsService.Abstractions;
using Lantaria.Server.WindowsService;
using System.ServiceProcess;
using Lantaria.Configuration.Utils;
using Utils.Models;

using Lantaria.Server.BootStrapper;

#endregion Using Directives

namespace Lantaria.Server.WindowsService
{
    /// <summary>Starts and stops platform services</summary>
    public partial class App : ServiceBase
    {
        /// <summary>Constructs the services service host for Windows</summary>
        public App()
        {
            InitializeComponent();
            // This must run before any start request, because it assigns the environment that
            // OnStart relies on.
            Initialize();
        }

        protected override void OnStart(string[] args)
        {
            Boot.Default.DoBoot(m_environment);
        }

        protected override void OnStop()
        {
            Boot.Default.DoShutdown(m_environment);
        }
    }
}
