using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using Xunit;

namespace Lantaria.Tests
{
    public class BasicMathTests
    {
        [Fact]
        public void BadQualityFlagOutranksUncertainInput()
        {
            Assert.Equal(LantariaQuality.Good, DataFlags.NoFlag.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Uncertain, DataFlags.UncertainInputVariable.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Bad, (DataFlags.UncertainInputVariable | DataFlags.NotEnoughDataToBeComputed).ToLantariaQuality());
        }

        [Fact]
        public void UpgradeTo22NamesTheAddedStatusAfterItsPackage()
        {
            var document = XDocument.Parse("<configuration><package qualityName=\"Pump1\"><variables><variable /></variables></package></configuration>");
            foreach (var step in new[] { "Convert2V0To2V1", "Convert2V1To2V2" })
            {
                var type = typeof(DataFlags).Assembly.GetType("ch.AlraBex.Lantaria.Configuration.BasicMath." + step, true);
                var upgrade = (XmlUpgradeBase)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public, null, new object[] { PackageIdentifier.Standard, new Version(2, 0), new Version(2, 2) }, null);
                document = upgrade.Execute(document);
            }

            Assert.Equal("Pump1.Quality.ValidFlag", document.Descendants("status").Single().Attribute("qualityName").Value);
        }
    }
}
