using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using Xunit;

namespace Lantaria.Tests
{
    public class MimicProjectTests
    {
        [Fact]
        public void ProjectSavedToFileReadsBackWithItsPagesAndActivePage()
        {
            var project = new CoreProject("Plant");
            var overview = new MimicConfiguration { UniqueId = 1, Name = "Overview", MimicXml = "<Mimic><Page A=\"1\" /></Mimic>" };
            var turbine = new MimicConfiguration { UniqueId = 2, Name = "Turbine", MimicXml = "<Mimic><Page B=\"2\" /></Mimic>" };
            project.AddMimicConfiguration(overview, true);
            project.AddMimicConfiguration(turbine, true);
            project.ActiveDocumentId = turbine.Id;
            project.IsAutoRunEnabled = true;

            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                using (var stream = File.Create(path))
                {
                    project.Serialize(stream);
                }

                var readBack = new CoreProject();
                using (var stream = File.OpenRead(path))
                {
                    readBack.Deserialize(stream, string.Empty);
                }

                var pages = readBack.MimicConfigurations.ToList();
                Assert.Equal(2, pages.Count);
                Assert.Equal(new[] { overview.Id, turbine.Id }, pages.Select(p => p.Id));
                Assert.Equal(new[] { "Overview", "Turbine" }, pages.Select(p => p.Name));
                Assert.Equal(new[] { 1, 2 }, pages.Select(p => p.UniqueId));
                Assert.Equal(turbine.MimicXml, pages[1].MimicXml);
                Assert.Equal(turbine.Id, readBack.ActiveDocumentId);
                Assert.True(readBack.IsAutoRunEnabled);
                Assert.False(readBack.IsModified);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
