using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using DevExpress.Data.Filtering;
using Nevron.UI.WinForm.Docking;
using Xunit;

namespace Lantaria.Tests
{
    public class ConfiguratorContentDefinitionTests
    {
        private sealed class Client : ConfiguratorDocumentClientControl
        {
            public override string DocumentTypeKey => "Point";
        }

        private sealed class Node : ConfiguratorTreeNode
        {
            public Node(string name) : base(ConfigurationView.Hardware) => Name = name;

            public override string Name { get; }

            public override string TypeName => "Point";

            public override Image Icon => null;

            public override bool IsExpandedByDefault => false;

            public override string DocumentTypeKey => "Point";

            public override ConfiguratorDocumentClientControl CreateDocumentClient() => new Client();

            protected override T GetParent<T>() => default(T);

            protected override IEnumerable<T> GetChildren<T>() => new T[0];
        }

        [Fact]
        public void PinnedDocumentStaysOnItsNodeWhenAnotherNodeOfTheSameTypeIsShown()
        {
            DocumentManager.DockManager = new NDockManager();
            var pinned = new Node("Bearing 1");
            var other = new Node("Bearing 2");
            DocumentManager.ShowDocument(pinned);
            DocumentManager.IsActiveNodeSticky = true;

            DocumentManager.ShowDocument(other);

            Assert.Equal(new[] { "Bearing 1", "Bearing 2" }, DocumentManager.DockManager.DocumentManager.Documents.Cast<ConfiguratorDocument>().Select(d => d.Node?.Name));
            DocumentManager.Clear();
        }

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

        [Fact]
        public void OpcTreeColumnFilterAppliesEveryConditionOfAGroup()
        {
            var node = new TagAdapter();
            var name = new OperandProperty(OpcTreeNodeAdapterBase.FIELD_MEASUREMENT);

            node.UpdateFilter(string.Empty, false, false, new GroupOperator(GroupOperatorType.And,
                new BinaryOperator(name, new OperandValue("Tag1"), BinaryOperatorType.Equal),
                new BinaryOperator(name, new OperandValue("Tag1"), BinaryOperatorType.Equal),
                new BinaryOperator(name, new OperandValue("Tag2"), BinaryOperatorType.Equal)));

            Assert.False(node.MatchFilter);
        }

        private sealed class TagAdapter : OpcTreeNodeAdapterBase
        {
            public TagAdapter() : base(null) { }
            public override string FullTagName => "Tag1";
            public override string Measurement => "Tag1";
            public override Unit Unit { get; set; }
            public override IDataEntity DataEntity => null;
            public override Rectifier Rectifier { get; set; }
            public override Rectifier PreferredRectifier => null;
            public override ConfigurationNodeType Type => null;
            public override bool IsMeasurement => true;
            public override int ConflictsNumber => 0;
            public override PhysicalQuantity PhysicalQuantity => null;
            public override string[] LocalConflictingPaths => new string[0];
            public override bool IsMappingException => false;
            public override void GetAllPhysicalQuantities(HashSet<PhysicalQuantity> physicalQuantities) { }
            public override void GetAllDataEntityNames(HashSet<string> names) { }
        }
    }
}
