using System.IO;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda;
using Xunit;

namespace Lantaria.Tests
{
    public class HdaDataInterfaceTests
    {
        [Fact]
        public void AClosedFileHasNoDataRange()
        {
            var dataInterface = new HdaDataInterface(new HdaDataInterfaceIdentifier(Path.Combine(Path.GetTempPath(), "closed.hda")));

            Assert.False(dataInterface.HistoricalDataProvider.TryGetDataRange(out var dataRange));
            Assert.Null(dataRange);
        }
    }
}
