using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Vision;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;
using Xunit;

namespace Lantaria.Tests
{
    public class VisionProjectConversionTests
    {
        [Fact]
        public void Version10ProjectIsConvertedAndReadBack()
        {
            const string project10 =
                "<LantariaProject><Applications><Application type=\"TEST\"><Properties version=\"1.0.0\">" +
                "<TimeRangeProperties type=\"ch.AlraBex.Lantaria.Client.Settings.TimeRangeSettings\"><Type>Specific</Type>" +
                "<DataEntities beginTimestamp=\"2020-01-01T00:00:00Z\" endTimestamp=\"2020-01-02T00:00:00Z\" /></TimeRangeProperties>" +
                "<DisplayedServerName>Plant server</DisplayedServerName><ConfigurationRevision>7</ConfigurationRevision>" +
                "</Properties></Application></Applications></LantariaProject>";
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                using (var zipArchive = new ZipArchive(path, ArchiveOpenMode.Create))
                {
                    ArchiveHelper.AddFile(zipArchive, new MemoryStream(Encoding.UTF8.GetBytes(project10)), ProjectManager.CORE_PROJECT_FILENAME);
                    ArchiveHelper.AddFile(zipArchive, new MemoryStream(Encoding.UTF8.GetBytes("<Versions><CoreProject Version=\"10.0\" /></Versions>")), ProjectManager.VERSIONS_FILENAME);
                }

                var zipFileVersionManager = new ZipFileVersionManager();
                zipFileVersionManager.BeginPackageInitialization("CoreProject", CoreProject.ProjectFileVersion);
                foreach (var converter in CoreProject.FileVersionConverters)
                {
                    zipFileVersionManager.AddConverter("CoreProject", converter);
                }
                zipFileVersionManager.EndPackageInitialization("CoreProject");

                var project = new CoreProject(false, null);
                using (var zipArchive = new ZipArchive(path, ArchiveOpenMode.Open))
                {
                    zipFileVersionManager.ConvertToLatestVersion(zipArchive, ProjectManager.CORE_PROJECT_FILENAME, ProjectManager.VERSIONS_FILENAME);
                    ProjectManager.ExtractCoreProjectFile(zipArchive, out var stream);
                    var converted = new StreamReader(stream).ReadToEnd();
                    Assert.Contains("beginTimestamp=\"2020-01-01T00:00:00Z\" endTimestamp=\"2020-01-02T00:00:00Z\" excludedDataIds=\"\"", converted);
                    project.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(converted)), path);
                }

                Assert.Equal("Plant server", project.DisplayedServerName);
                Assert.Equal(7, project.ConfigurationRevision);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void EditingALoadedAbsolutePeriodRaisesConfigurationChanged()
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder))
            {
                writer.WriteStartElement("TimeRange");
                new TimeRangeModel().WriteXml(writer);
                writer.WriteEndElement();
            }

            var model = new TimeRangeModel();
            using (var reader = XmlReader.Create(new StringReader(builder.ToString())))
            {
                reader.MoveToContent();
                using (var subReader = reader.ReadSubtree())
                {
                    model.ReadXml(subReader);
                }
            }

            var changes = 0;
            model.HistoricalDataCustomTimeRangeModel.ConfigurationChanged += (sender, args) => changes++;
            model.HistoricalDataCustomTimeRangeModel.AbsolutePeriods.Single().FromTime = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Assert.Equal(1, changes);
        }
    }
}
