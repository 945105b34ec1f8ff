/*
 * Defines tree nodes for three kinds of data entity, all tagged with one marker interface that
 * adds no members. Each node class only binds a graph node type and an entity type to
 * HierarchicalTreeNode in the hardware view and names a single parameter pane. A static
 * CreateNewConfigurationNode in each class builds a new entity and gets its name from
 * ConfigurationAutoNaming. The name is computed from the same-typed entities the container already
 * holds.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.Xtran
{
    /// <summary>
    /// Marker interface for tree nodes that can sit under an AAB processing block secondary path.
    /// It declares nothing beyond IDmsXtranProcessingBlockNode.
    /// </summary>
    internal interface IDmsXtranAabProcessingBlockSecondaryPathNode : IDmsXtranProcessingBlockNode
    {
    }

    /// <summary>
    /// Tree node for a crest factor data entity. It has no children logic of its own and only
    /// supplies its pane type.
    /// </summary>
    internal class DmsXtranCrestFactorDataEntityNode : HierarchicalTreeNode<DemodulationCrestFactorDataEntityNode, DemodulationCrestFactorDataEntity, HierarchicalTreeNode>, IDmsXtranAabProcessingBlockSecondaryPathNode
    {
        public DmsXtranCrestFactorDataEntityNode(DemodulationCrestFactorDataEntityNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Builds an unattached crest factor entity. Adding it to the secondary path is left to the
        /// caller.
        /// </summary>
        public static DemodulationCrestFactorDataEntity CreateNewConfigurationNode(DmsXtranAabProcessingBlockSecondaryPath secondaryPath, string defaultName)
        {
            var dataEntity = new DemodulationCrestFactorDataEntity();

            // important
            if (String.IsNullOrEmpty(defaultName))
                defaultName = dataEntity.Type.Name;

            // Existing crest factor entities of the secondary path are passed in, so the generated
            // name is derived against siblings of the same type only.
            dataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName<DemodulationCrestFactorDataEntity>(
                secondaryPath.GetEntities<DemodulationCrestFactorDataEntity>().Select(d => d.Value), defaultName);

            return dataEntity;
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(Documents.ParameterPanes.Xtran.DmsXtranCrestFactorDataEntityPane) };
        }
    }

    internal class DmsXtranDemodulationDataEntityNode : HierarchicalTreeNode<DemodulationExtractionScalarGraphNode, DemodulationExtractionScalarDataEntity, HierarchicalTreeNode>, IDmsXtranAabProcessingBlockSecondaryPathNode
    {
        public DmsXtranDemodulationDataEntityNode(DemodulationExtractionScalarGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Same pattern as the crest factor variant, for scalar extraction entities of the
        /// secondary path.
        /// </summary>
        public static DemodulationExtractionScalarDataEntity CreateNewConfigurationNode(DmsXtranAabProcessingBlockSecondaryPath secondaryPath, string defaultName)
        {
            var dataEntity = new DemodulationExtractionScalarDataEntity();

            // important
            if (String.IsNullOrEmpty(defaultName))
                defaultName = dataEntity.Type.Name;

            dataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName<DemodulationExtractionScalarDataEntity>(
                secondaryPath.GetEntities<DemodulationExtractionScalarDataEntity>().Select(d => d.Value), defaultName);

            return dataEntity;
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(Documents.ParameterPanes.Xtran.DmsXtranDemodulationDataEntityPane) };
        }
    }

    internal class DmsXtranFilteredOrbitDataEntityNode : HierarchicalTreeNode<XtranFilteredOrbitDataNode, DmsXtranFilteredOrbitDataEntity, HierarchicalTreeNode>, IDmsXtranAabProcessingBlockSecondaryPathNode
    {
        public DmsXtranFilteredOrbitDataEntityNode(XtranFilteredOrbitDataNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Unlike the other two, this takes the processing block, so name uniqueness is checked
        /// against that block's filtered orbit entities.
        /// </summary>
        public static DmsXtranFilteredOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, string defaultName)
        {
            var dataEntity = new DmsXtranFilteredOrbitDataEntity();

            // important
            if (String.IsNullOrEmpty(defaultName))
                defaultName = dataEntity.Type.Name;

            dataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName<DmsXtranFilteredOrbitDataEntity>(
                            processingBlock.GetEntities<DmsXtranFilteredOrbitDataEntity>().Select(d => d.Value), defaultName);

            return dataEntity;
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(Documents.ParameterPanes.Xtran.DmsXtranFilteredOrbitDataEntityPane) };
        }
    }
}
