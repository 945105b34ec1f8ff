using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.WelcomeCenter;
using Xunit;

namespace Lantaria.Tests
{
    public class WelcomeCenterTests
    {
        [Fact]
        public void SystemManagerLinkPointsAtTheBuiltProgramInTheBinFolder()
        {
            var field = new SystemManagerField();
            string binFolder = Path.GetDirectoryName(new Uri(typeof(SystemManagerField).Assembly.CodeBase).LocalPath);
            string path = Path.Combine(binFolder, field.AppInfo.AppFileName);

            Assert.True(File.Exists(path), path);
            Assert.EndsWith(Path.DirectorySeparatorChar + field.AppInfo.AppFileName, ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Bin, field.AppInfo.AppFileName));
            Assert.False(string.IsNullOrEmpty(field.AppInfo.DescriptionText));
            Assert.Equal(string.Empty, ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Bin, string.Empty));
        }

        [Fact]
        public void OpenApplicationStartsTheProgramWithItsParametersInItsWorkingDirectory()
        {
            string workingDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workingDirectory);
            try
            {
                string marker = Path.Combine(workingDirectory, "started.txt");
                Assert.True(ApplicationHelper.OpenApplication("/bin/sh", "-c \"pwd > started.txt\"", workingDirectory, "{0}", true));

                for (int i = 0; i < 100 && (!File.Exists(marker) || new FileInfo(marker).Length == 0); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.Equal(new DirectoryInfo(workingDirectory).FullName, File.ReadAllText(marker).Trim());
            }
            finally
            {
                Directory.Delete(workingDirectory, true);
            }
        }

        [Fact]
        public void DataExampleServersGetTheirConfigurationPathsQuoted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "data example " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var serverConfig = new FileInfo(Path.Combine(folder, "Server_Config_Pump.xml"));
                var simConfig = new FileInfo(Path.Combine(folder, "Simulator_Config_Line.xml"));
                File.WriteAllText(simConfig.FullName, "<x/>");
                var center = (ZalsaTra)FormatterServices.GetUninitializedObject(typeof(ZalsaTra));
                GC.SuppressFinalize(center);
                typeof(ZalsaTra).GetMethod("AddConfigFilesWithoutRackSimulator", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(center, new object[] { "server", serverConfig, "Config_Pump" });
                typeof(ZalsaTra).GetMethod("AddConfigFilesWithRackSimulator", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(center, new object[] { "rack", serverConfig, new[] { simConfig } });

                var paths = (IDictionary<string, ApplicationInfo>)typeof(ZalsaTra).GetField("m_dataExamplePaths", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.StartsWith("-configurationpath=\"" + serverConfig.FullName + "\" ", paths["Config_Pump"].Paramters);
                Assert.Equal("\"" + simConfig.FullName + "\" -describePath=\"" + serverConfig.FullName + "\"", paths["Config_Line"].Paramters);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
