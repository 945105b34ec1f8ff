/*
 * Creates the HDF data repository for a new server instance, sets its instance name and points
 * that instance's technical log at its own file. It then starts the server executable with the
 * repository path that CreateServerStorage returns. One process-name constant drives the settings
 * key, the log file name and the executable lookup.
 */
using System;
using System.Diagnostics;
using System.IO;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.SystemManagement
{
    public class ServerManagement : IServerManagement
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerManagement));
        private const string SERVER_PROCESS = "Lantaria.Server.Client.exe";

        /// <summary>
        /// Creates the data repository, sets the instance name, and writes a per-instance log
        /// setting. Example: instance "A" gets settings key Lantaria.Server.Client_A and log file
        /// Lantaria.Server.Client_A.log.
        /// </summary>
        public string CreateServerStorage(ServerCreationInfo serverCreationInfo)
        {
            _logger.Information($"Create data storage in {serverCreationInfo.DataRepositoryFileName}");
            // The configuration is loaded from the repository just created, so the instance name
            // set next applies to that repository's configuration.
            ServerConfiguration configuration = ServerConfiguration.Load(
                Lantaria.DataRepository.Hdf.HdfDataRepository.CreateDataRepository(serverCreationInfo.DataRepositoryFileName,
                    serverCreationInfo.Folder, serverCreationInfo.OverwriteServerDataRepository, true));

            configuration.GlobalConfiguration.InstanceName = serverCreationInfo.InstanceName;

            var configurationFileWithoutPath = Path.GetFileNameWithoutExtension(SERVER_PROCESS) + "_" + configuration.GlobalConfiguration.InstanceName;

            //Default logging folder in the user-specific directory (@appdata)
            string logfilePath = Settings.LoggerPreferences.GetDefaultLoggerPath();

            //Configure the Deamon logging and path
            var settings = Configuration.Utils.Settings.LantariaTechnicalLogSettings.GetInstance(configurationFileWithoutPath);
            settings.RootLoggerPreferences.FileName = Path.Combine(logfilePath, $"{configurationFileWithoutPath}.log");
            settings.Save();

            // The configuration file name to launch the server is the folder + data repository file name
            return Path.Combine(serverCreationInfo.Folder, serverCreationInfo.DataRepositoryFileName);
        }

        public void LaunchServer(string configFile)
        {
            // A null or empty path fails early, before any file or process lookup.
            if (string.IsNullOrEmpty(configFile)) throw new ArgumentNullException(nameof(configFile));
            if (!File.Exists(configFile))
                throw new ArgumentNullException(@"Server configuration file not exist! Not found in " + configFile);
            // Looks for the server executable next to the entry assembly first and then in the
            // user application data folder; if it is in neither place, an exception is thrown.
            string serverExe = Path.Combine(Path.GetDirectoryName(ExecutionContext.Instance.EntryAssemblyLocation), SERVER_PROCESS);
            if (!File.Exists(serverExe))
            {
                serverExe = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData),
                    SERVER_PROCESS);
                if (!File.Exists(serverExe))
                {
                    throw new Exception($@"The server exe file is not exist! Not found in {serverExe}");
                }
            }
            // The path is quoted so that a folder containing spaces still reaches the server as
            // the single value after -c.
            var startInfo = new ProcessStartInfo(serverExe, @"-c """ + configFile + @"""")
            { UseShellExecute = true };

            using (var process = Process.Start(startInfo))
            {
                // Waits at most 10000 ms for the process to exit and ignores its exit code.
                // Disposing the Process object only releases the handle, so a server that keeps
                // running stays alive; the null check covers Process.Start returning no process.
                process?.WaitForExit(10000);
            }
        }
    }
}
