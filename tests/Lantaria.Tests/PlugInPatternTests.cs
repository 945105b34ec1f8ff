using System;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria;
using Xunit;

namespace Lantaria.Tests
{
    public class PlugInPatternTests
    {
        [Fact]
        public void LoaderPatternsFindThePlugInsInTheBinFolder()
        {
            var expected = new[]
            {
                (LantariaEnvironment.DLL_FILTER_DATA_INTERFACES, "Client.DataInterfaces.Devices Client.DataInterfaces.Devices.Belrevia Client.DataInterfaces.Devices.Dms Client.DataInterfaces.Devices.Vm600 Client.DataInterfaces.Devices.Xmc Client.DataInterfaces.Hda Client.DataInterfaces.Server Client.DataInterfaces.Devices.Winform Client.DataInterfaces.Server.Winform"),
                (LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, "DataRepository.Database DataRepository.Hda DataRepository.Hdf"),
                (LantariaEnvironment.DLL_FILTER_PLOTS, "Client.Plot Client.Plot.Hydro"),
                (LantariaEnvironment.DLL_FILTER_PLOTS_WINFORM, "Client.Plot.Winform Client.Plot.Winform.DurationCounters Client.Plot.Winform.Hydro Client.Plot.Winform.Hydro.Lightning Client.Plot.Winform.Lightning"),
                (LantariaEnvironment.DLL_FILTER_DATA_MANAGEMENT, "DataManagement.Database DataManagement.Hda DataManagement.Hdf"),
                (LantariaEnvironment.DLL_FILTER_TO_CM_ADAPTER, "XmcToCmAdapter"),
                (LantariaEnvironment.DLL_FILTER_TO_HYDRO_ADAPTER, "DmsToHydro Vm600ToHydro XmcToHydro"),
            };
            string binFolder = Path.GetDirectoryName(new Uri(typeof(PlugInPatternTests).Assembly.CodeBase).LocalPath);
            Func<string, string[]> find = filters => filters.Split(';').SelectMany(f => Directory.GetFiles(binFolder, f, SearchOption.TopDirectoryOnly)).Select(Path.GetFileName).ToArray();

            foreach (var (filters, assemblies) in expected)
            {
                foreach (string assembly in assemblies.Split(' '))
                {
                    Assert.Contains("Lantaria." + assembly + ".dll", find(filters));
                }
            }
            Assert.Contains("ObvaFen.Mimic.dll", find(LantariaEnvironment.DLL_FILTER_MIMIC));
        }
    }
}
