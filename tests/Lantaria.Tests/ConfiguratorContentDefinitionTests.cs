using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using Xunit;

namespace Lantaria.Tests
{
    public class ConfiguratorContentDefinitionTests
    {
        [Fact]
        public void StandardContentDefinitionDescribesConfigurationRoot()
        {
            ConfigurationView.RegisterProvider();
            if (DescriptorProvider.GetClassDescriptor(typeof(LantariaConfiguration)) == null)
            {
                DescriptorProvider.LoadContentDefinitionDocument(new Loader().GetContentDefinition());
            }

            ClassDescriptor root = DescriptorProvider.GetClassDescriptor(typeof(LantariaConfiguration));
            Assert.Equal(new[] { typeof(RootPane) }, root.PaneTypes);
            Assert.Contains(root.GetChildren(ConfigurationView.Hardware), c => ((ClassDescriptor)c.Base).Type == typeof(ch.AlraBex.Lantaria.Common.Configuration.Hardware.Server));
            Assert.False(root.AllowCreationFromParent);
        }

        [Fact]
        public void StandardContentDefinitionNamesHandlersAndMultiEditNodes()
        {
            ConfigurationView.RegisterProvider();
            if (DescriptorProvider.GetClassDescriptor(typeof(LantariaConfiguration)) == null)
            {
                DescriptorProvider.LoadContentDefinitionDocument(new Loader().GetContentDefinition());
            }

            ClassDescriptor gateway = DescriptorProvider.GetClassDescriptor(typeof(ch.AlraBex.Lantaria.Common.Configuration.Gateways.HdaGateway));
            Assert.NotNull(gateway.CreationFromParentInitializer);
            Assert.NotNull(gateway.RemoveFromParentDeinitializer);
            Assert.NotNull(DescriptorProvider.GetClassDescriptor(typeof(ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600Rack)).CreationFromParentInitializer);
            MultiEditNodeDescriptor alarms = DescriptorProvider.GetMultiEditNodeRootDescriptors(ConfigurationView.Hardware).Single(n => n.SystemName == "ServerAlarms");
            Assert.Equal("Server alarms", alarms.DisplayName);
            Assert.Equal(2, alarms.Children.Length);
        }
    }
}
