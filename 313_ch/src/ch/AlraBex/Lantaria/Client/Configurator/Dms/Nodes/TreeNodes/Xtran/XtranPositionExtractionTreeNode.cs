/*
 * Represents a position extraction as a fixed node in the configurator's hardware tree. A static
 * factory creates the extraction configuration object, names it apart from the existing
 * extractions and seeds it with one scalar data entity. The node shows the position pane and
 * permits only scalar children. Among the extraction nodes shown, it has the largest sort offset.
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
    internal class XtranPositionExtractionTreeNode :
        DmsXtranExtractionTreeNode<XtranPositionExtractionGraphNode, DmsXtranPositionExtraction>
    {
        /// <summary>
        /// Returns true for every instance; none of the other extraction nodes shown here override
        /// this property.
        /// </summary>
        public override bool IsFixedNode
        {
            get { return true; }
        }

        /// <summary>
        /// An offset of 4 is the highest among the extraction nodes shown, so this node sorts after
        /// the frequency-domain (2) and integrated time-domain (3) nodes.
        /// </summary>
        public override int SortIndex
        {
            get { return base.SortIndex + 4; }
        }

        public XtranPositionExtractionTreeNode(XtranPositionExtractionGraphNode graphNode,
                                               IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        /// <summary>
        /// Unlike the frequency-domain and integrated time-domain factories, this one constructs
        /// the extraction without passing it an id provider.
        /// </summary>
        public static DmsXtranPositionExtraction CreateNewConfigurationNode(
            IEnumerable<DmsXtranExtraction> extractions, IIdProvider idprovider, string defaultName)
        {
            var newExtraction = new DmsXtranPositionExtraction();

            // A null or empty defaultName falls back to the extraction type's name before
            // uniqueness is applied against extractions.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = newExtraction.Type.Name;
            }

            newExtraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);

            // The seed scalar entity comes from the DmsXtranScalarDataEntityTreeNode factory with
            // two arguments, not from the three-argument XtranScalarDataEntityTreeNode factory the
            // other extractions call.
            newExtraction.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(newExtraction, null));
            return newExtraction;
        }

        #region Private Methods

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXtranPositionExtractionPane) };
        }

        
        /// <summary>
        /// The single action lets users add or paste only scalar data entities under a position
        /// extraction.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
                {
                    new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                                               new Guid("478f4d9d-ae99-4b89-8094-c4e1ec119a8d"),
                                               CreateNodeFromNewScalarEntity,
                                                CreateNodeFromPastScalarEntity)
                };
        }

        #endregion
    }
}
