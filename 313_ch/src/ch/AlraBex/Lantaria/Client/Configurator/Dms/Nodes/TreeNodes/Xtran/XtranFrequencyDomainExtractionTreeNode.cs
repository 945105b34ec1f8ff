/*
 * Represents a frequency-domain extraction as a node in the configurator's hardware tree. A static
 * factory builds a new extraction configuration object, names it apart from its sibling
 * extractions and seeds it with one scalar data entity. The node wraps a graph node, names its
 * parameter pane type and builds the actions that add child data entities. Its sort index is
 * offset from the base value, so extraction nodes of different kinds keep a fixed order among
 * themselves.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Xtran
{
    internal class XtranFrequencyDomainExtractionTreeNode :
        DmsXtranExtractionTreeNode<FrequencyDomainExtractionGraphNode, DmsXtranFrequencyDomainExtraction>
    {
        /// <summary>
        /// Adds 2 to the base index, while the integrated time-domain node adds 3 and the position
        /// node adds 4. With equal base values, this node therefore sorts ahead of both.
        /// </summary>
        public override int SortIndex
        {
            get { return base.SortIndex + 2; }
        }

        /// <summary>
        /// The node always belongs to the hardware view; the graph node and factory pass to the
        /// base unchanged.
        /// </summary>
        public XtranFrequencyDomainExtractionTreeNode(FrequencyDomainExtractionGraphNode graphNode,
                                                      IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Only builds the configuration object and does not add it to extractions, which is read
        /// just for naming. The caller must insert the result itself.
        /// </summary>
        public static DmsXtranFrequencyDomainExtraction CreateNewConfigurationNode(
            IEnumerable<DmsXtranExtraction> extractions, IIdProvider idprovider, string defaultName)
        {
            var newExtraction = new DmsXtranFrequencyDomainExtraction(idprovider);

            // A null or empty defaultName falls back to the type's own name, so callers can pass
            // null to get the standard name.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = newExtraction.Type.Name;
            }

            // The existing extractions are passed in so the generated name can be made distinct
            // from theirs.
            newExtraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);

            // Each new extraction starts with one scalar data entity; passing null as its name
            // leaves naming to the scalar node's own factory.
            newExtraction.DataEntities.Add(XtranScalarDataEntityTreeNode.CreateNewConfigurationNode(newExtraction,
                                                                                                    idprovider,
                                                                                                    null));
            return newExtraction;
        }

        #region Private Methods

        /// <summary>
        /// The returned types choose the parameter pane shown when this node is selected.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXtranFrequencyDomainExtractionPane) };
        }

        /// <summary>
        /// Offers four child kinds: scalar, vector, phasor and frequency-line data entities. Each
        /// action pairs a node type with a literal Guid and two callbacks, one creating a fresh
        /// entity and one handling paste. The Guids are constants, so they stay the same between
        /// runs.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
                {
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                                               new Guid("24BD63FF-8A0F-4539-A82D-E7FF38A84BE7"),
                                               CreateNodeFromNewScalarEntity,
                                               CreateNodeFromPastScalarEntity),
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranVectorDataEntity,
                                               new Guid("6B2B6D60-1AAB-4E4A-9622-972F63852DF2"),
                                               CreateNodeFromVectorEntity,
                                               CreateNodeFromPastVectorEntity),
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranPhasorDataEntity,
                                               new Guid("03C6E73D-6489-417E-9C7F-55561768DE41"),
                                               CreateNodeFromPhasorEntity,
                                               CreateNodeFromPastPhasorEntity),
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyLineDataEntity,
                                               new Guid("cf8904b8-e861-4812-90a6-0787ed1fddae"),
                                               CreateNodeFromFrequencyLineEntity,
                                               CreateNodeFromPastFrequencyLineEntity)
                };
        }

        #endregion
    }
}
