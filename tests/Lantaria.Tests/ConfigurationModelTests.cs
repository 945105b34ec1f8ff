using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using Xunit;

namespace Lantaria.Tests
{
    public class ConfigurationModelTests
    {
        [Fact]
        public void SpecifiedServerIdentifierParsesBackFromItsString()
        {
            var identifier = new SpecifiedServerIdentifier("srv1", 55001);

            Assert.Equal(identifier, ServerIdentifier.FromString(identifier.ToString()));
            Assert.Equal(identifier, ServerIdentifier.FromString("Specified://srv1:55001"));
        }

        [Fact]
        public void UniqueNamesDifferingOnlyInCaseAreRejectedUnlessCaseSensitive()
        {
            IConfigurationNode child = null;
            IConfigurationNode node = null;
            child = Fake<IConfigurationNode>.Create((member, arguments) => Answer(child, member, arguments, "abc"));
            node = Fake<IConfigurationNode>.Create((member, arguments) => Answer(node, member, arguments, "Abc", child));
            var description = typeof(IConfigurationNode).GetProperty(nameof(IConfigurationNode.Description));

            Assert.False(new UniqueValidationAttribute("", Guid.NewGuid().ToString()).GetValidator().IsValid(node, description));
            Assert.True(new UniqueValidationAttribute("", true, Guid.NewGuid().ToString()).GetValidator().IsValid(node, description));
        }

        private static object Answer(IConfigurationNode self, string member, object[] arguments, string description, params IConfigurationNode[] children)
        {
            switch (member)
            {
                case "get_Description": return description;
                case "get_ActivationState": return ActivationState.NotActive;
                case "GetChildren": return new ReadOnlyCollection<IConfigurationNode>(children);
                case "Equals": return ReferenceEquals(self, arguments[0]);
                case "GetHashCode": return description.GetHashCode();
                default: return null;
            }
        }

        [Fact]
        public void HooksAreCalledHighestPriorityFirst()
        {
            var calls = new List<int>();
            var service = new ConfigurationHooksService(new IConfigurationHook[] { new Hook(9000, calls), new Hook(10000, calls) });

            service.OnValueSet(null, "Name", null, "new");

            Assert.Equal(new[] { 10000, 9000 }, calls);
        }

        [Fact]
        public void DmsUpgradeTo22NumbersTheEmptyBlockIds()
        {
            var document = XDocument.Parse("<Configuration><Components><Blocks><Block><Id Value=\"5\" /></Block><Block><Id Value=\"\" /></Block></Blocks></Components></Configuration>");
            var conversions = typeof(ch.AlraBex.Lantaria.Dms.SerializationRegister).Assembly.GetType("ch.AlraBex.Lantaria.Configuration.Dms.SerializationVersionConversions", true);
            var upgrades = (IEnumerable<IPackageUpgrade>)conversions.GetMethod("GetPackagesUpgrades").Invoke(null, null);

            document = upgrades.Single(u => u.FromVersion == new Version(2, 1)).Execute(document);

            var ids = document.Descendants("Id").Select(id => id.Attribute("Value").Value).ToList();
            Assert.Equal("5", ids[0]);
            Assert.True(int.TryParse(ids[1], out var added) && added != 5);
        }

        [Fact]
        public void XmcUpgradeTo16ClearsTheOldPointChannels()
        {
            var document = XDocument.Parse("<Configuration xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><FacilityUnits><Shaft><Points><Point><MemoryMapChannel /></Point></Points></Shaft></FacilityUnits></Configuration>");
            var conversions = typeof(ch.AlraBex.Lantaria.XmcGlobalProvider).Assembly.GetType("ch.AlraBex.Lantaria.Configuration.Xmc.SerializationVersionConversions", true);
            var upgrades = (IEnumerable<IPackageUpgrade>)conversions.GetMethod("GetPackagesUpgrades").Invoke(null, null);

            document = upgrades.Single(u => u.FromVersion == new Version(1, 5)).Execute(document);

            Assert.Empty(document.Descendants("MemoryMapChannel"));
        }

        [Fact]
        public void ModbusServerUpgradeTo11ConvertsEveryOldTag()
        {
            var document = XDocument.Parse("<configuration xmlns:IModbusServerTagConfigurationNode=\"urn:tags\"><TagConfigurations><IModbusServerTagConfigurationNode:ModbusServerTag id=\"7\" /><IModbusServerTagConfigurationNode:ModbusServerTag /></TagConfigurations></configuration>");
            var upgrade = typeof(ch.AlraBex.Lantaria.ModbusServer.ModbusServerGlobalProvider).Assembly.GetType("ch.AlraBex.Lantaria.ModbusServer.PackageUpgrade", true).GetMethod("Convert1V0To1V1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            document = (XDocument)upgrade.Invoke(null, new object[] { document });

            Assert.Equal(new[] { "7", null }, document.Descendants("Tag").Select(tag => (string)tag.Attribute("id")));
        }

        [Fact]
        public void ExtractedCymeDorConfigurationWithADefaultNamespaceCanBeWritten()
        {
            const string configuration = "<CYMEDOR_CONFIG xmlns=\"urn:device\"><Rack /></CYMEDOR_CONFIG>";

            Assert.Equal("<CYMEDOR_CONFIG><Rack /></CYMEDOR_CONFIG>", XmxSerializationHelper.ExtractCymeDorConfiguration(XDocument.Parse(configuration)).ToString(SaveOptions.DisableFormatting));
            Assert.Equal("<CYMEDOR_CONFIG><Rack /></CYMEDOR_CONFIG>", Mpc4g2SerializationHelper.ExtractCymeDorConfiguration(XDocument.Parse(configuration)).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void HydroWaveformItemWithoutMeasurementHasNoTimeAxis()
        {
            var item = new HydroWaveformDataItem();

            Assert.Null(item.TimeValues);
            Assert.Null(item.ElapsedTimeValues);
            Assert.Null(item.Resolution);
        }

        [Fact]
        public void XmcWaveformItemWithoutMeasurementHasNoTimeAxis()
        {
            var item = new XmcWaveformDataItem();

            Assert.Null(item.TimeValues);
            Assert.Null(item.ElapsedTimeValues);
        }

        [Fact]
        public void DmsSpectrumAndWaveformItemsWithoutMeasurementHaveNoResolution()
        {
            Assert.Null(new DmsSpectrumDataItem().Resolution);
            Assert.Null(new DmsDirectDataWaveformDataItem().Resolution);
        }

        [Fact]
        public void OnlyTheXtranExtractionsTiedToShaftSpeedNeedATachometerInput()
        {
            Assert.True(DmsXtranFrequencyDomainExtractionType.Not1X.IsTachoInputChannelNeeded());
            Assert.False(DmsXtranFrequencyDomainExtractionType.BandEnergy.IsTachoInputChannelNeeded());
        }

        [Fact]
        public void XmcOrbitItemWithoutConfigurationHasNoPoints()
        {
            var item = new XmcOrbitDataItem(new LantariaDataEntityIdentifier(Guid.NewGuid(), 1), DateTime.UtcNow, new XmcWaveformDataItem(), new XmcWaveformDataItem());

            Assert.Null(item.GetCalculatedPoints());
        }

        [Fact]
        public void Mpc4g2MissedOrNotReceivedTachoGivesBadQuality()
        {
            Assert.Equal(LantariaQuality.Bad, Mpc4g2DataFlags.TachoMissed.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Bad, Mpc4g2DataFlags.TachoNotReceived.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Good, Mpc4g2DataFlags.TachoGlitch.ToLantariaQuality());
        }

        [Fact]
        public void ConfigurationsWithTheSameElementsInAnotherOrderCompareEqual()
        {
            Assert.True(new ch.AlraBex.Lantaria.Xml.XmlComparer().AreDeepEquals("<c><a>1</a><b>2</b></c>", "<c><b>2</b><a>1</a></c>"));
        }

        private sealed class Hook : IConfigurationHook
        {
            private readonly List<int> _calls;
            public Hook(int priority, List<int> calls) { Priority = priority; _calls = calls; }
            public int Priority { get; }
            public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue) { }
            public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue) => _calls.Add(Priority);
            public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem) { }
            public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems) { }
        }
    }
}
