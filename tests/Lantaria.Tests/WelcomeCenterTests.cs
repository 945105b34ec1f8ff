using System;
using System.IO;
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
    }
}
