/*
 * Tree node for one scalar data entity under a ProcessingBlockNode, the parent type named in its
 * base class. It is listed in the gallery and shows the entity's settings in a
 * ScalarDataEntityPane. It does not create or remove the entity itself: ProcessingBlockNode builds
 * it and attaches or detaches it.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    class ScalarDataEntityNode : HierarchicalTreeNode<ScalarDataEntityGraphNode, ScalarDataEntity, ProcessingBlockNode>
    {
        public override bool IsVisibleInGallery
        {
            get { return true; }
        }

        public ScalarDataEntityNode(ScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(ScalarDataEntityPane) };
        }
    }
}
