/*
 * Represents an integrated time-domain extraction as a node in the configurator's hardware tree. A
 * static factory builds the extraction configuration object, names it apart from the existing
 * extractions and seeds it with one scalar data entity. The node shows the time-domain pane and
 * permits only scalar data entities as children. It sorts after the frequency-domain node and
 * before the position node.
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
    internal class XtranIntegratedTimeDomainExtractionTreeNode :
        DmsXtranExtractionTreeNode<XtranIntegratedTimeDomainExtractionGraphNode, DmsXtranIntegratedTimeDomainExtraction>
    {
        /// <summary>
        /// Adds 3 to the base index. This is one more than the frequency-domain node (2) and one
        /// less than the position node (4).
        /// </summary>
        public override int SortIndex
        {
            get { return base.SortIndex + 3; }
        }

        public XtranIntegratedTimeDomainExtractionTreeNode(XtranIntegratedTimeDomainExtractionGraphNode graphNode,
                                                           IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Builds the object without inserting it into extractions; that sequence is only used to
        /// pick a name distinct from the existing entries.
        /// </summary>
        public static DmsXtranIntegratedTimeDomainExtraction CreateNewConfigurationNode(
            IEnumerable<DmsXtranExtraction> extractions, IIdProvider idprovider, string defaultName)
        {
            var newExtraction = new DmsXtranIntegratedTimeDomainExtraction(idprovider);

            // A null or empty defaultName falls back to the extraction type's own name.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = newExtraction.Type.Name;
            }

            newExtraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);

            // Every new extraction is created holding one scalar entity, so it never starts empty.
            newExtraction.DataEntities.Add(XtranScalarDataEntityTreeNode.CreateNewConfigurationNode(newExtraction,
                                                                                                    idprovider,
                                                                                                    null));
            return newExtraction;
        }

        #region Private Methods

        /// <summary>
        /// The shared time-domain pane edits this extraction's parameters.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXtranTimeDomainExtractionPane) };
        }

        /// <summary>
        /// Returns a single action, so scalar data entities are the only child kind offered here.
        /// Frequency-domain extractions offer four kinds.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
                {
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                                               new Guid("b67b75a2-cf69-404a-acec-038d11b5ae56"),
                                               CreateNodeFromNewScalarEntity,
                                               CreateNodeFromPastScalarEntity)
                };
        }

        #endregion
    }
}
