using System;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory;
using ch.AlraBex.Lantaria.Client.Scope;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using Xunit;

namespace Lantaria.Tests
{
    public class ScopeProjectTests
    {
        [Fact]
        public void ProjectOpensItsSavedFileAndRefusesAForeignOne()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                var project = new ScopeCoreProject("Line 1") { DataInterfaces = Array.Empty<ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface>() };
                using (var stream = File.Create(path))
                {
                    project.Serialize(stream);
                }
                Assert.False(project.IsModified);

                var reopened = new ScopeCoreProject();
                using (var stream = File.OpenRead(path))
                {
                    reopened.Deserialize(stream, path);
                }
                Assert.NotNull(reopened.DataInterfaces);
                Assert.Empty(reopened.DataInterfaces);
                Assert.False(reopened.IsModified);

                File.WriteAllText(path, "<Project><DataInterfaces /></Project>", Encoding.UTF8);
                var foreign = new ScopeCoreProject();
                using (var stream = File.OpenRead(path))
                {
                    Assert.Throws<ArgumentException>(() => foreign.Deserialize(stream, path));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ProjectReopensItsServerConnection()
        {
            DataInterfaceProvider.Register(ServerDataInterfaceFactoryFactory.Instance);
            var identifier = new SpecifiedServerIdentifier("srv1", 55001);
            var stream = new MemoryStream();
            new ScopeCoreProject("Line 1") { DataInterfaces = new IDataInterface[] { new SpecifiedServerDataInterface(identifier) } }.Serialize(stream);

            var reopened = new ScopeCoreProject();
            reopened.Deserialize(new MemoryStream(stream.ToArray()), "line1.xml");

            Assert.Equal(identifier, Assert.IsType<SpecifiedServerDataInterface>(Assert.Single(reopened.DataInterfaces)).Identifier);
        }
    }
}
