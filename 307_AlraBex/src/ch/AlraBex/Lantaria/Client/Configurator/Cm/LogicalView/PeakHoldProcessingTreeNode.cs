/*
 * Builds the tree node for a peak hold processing, whose children are a variable list of peak hold
 * spectrum data entity nodes. The constructor first re-resolves the processing's input spectrum
 * reference against the available input spectra, then creates one child node for each existing
 * entity. New children come from a single new-child action, which either makes a fresh entity or
 * accepts a pasted one. Both paths add the entity to Object's collection and then go through
 * CreatePeakHoldSpectrumDataEntityTreeNode, which keeps the child list and the notifications in
 * step. RemoveChildNode reverses that on the tree side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.LogicalView
{
    internal class PeakHoldProcessingTreeNode
        : HierarchicalTreeNode<CmPeakHoldProcessingGraphNode, CmPeakHoldProcessing, HierarchicalTreeNode>
    {
        #region HierarchicalTreeNode<,,> overrides

        /// <summary>
        /// Sort position among this node's siblings.
        /// </summary>
        public override int SortIndex { get { return 2; } }

        /// <summary>
        /// Detaches a peak hold spectrum child and raises a removed notification; any other node
        /// type is ignored without error.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            PeakHoldSpectrumDataEntityTreeNode spectrumDataEntityTreeNode = node as PeakHoldSpectrumDataEntityTreeNode;
            if (spectrumDataEntityTreeNode == null)
            {
                return;
            }

            // The node leaves the list first so that GetChildren no longer returns it when
            // listeners react to the notification.
            m_peakHoldSpectrumDataEntityTreeNodes.Remove(spectrumDataEntityTreeNode);
            spectrumDataEntityTreeNode.Parent = null;
            NotifyChildRemoved(spectrumDataEntityTreeNode);
        }
        #endregion // HierarchicalTreeNode<,,> overrides

        #region constructor

        public PeakHoldProcessingTreeNode(CmPeakHoldProcessingGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Must exist before the loop below, because each created child is appended to it.
            m_peakHoldSpectrumDataEntityTreeNodes = new List<PeakHoldSpectrumDataEntityTreeNode>();

            // Runs before the children are built, so the processing's input reference is already
            // resolved when panes or children read it.
            CorrectPeakHoldProcessingInputSpectrumReference(graphNode.ConfigurationObject);

            foreach (CmPeakHoldSpectrumDataEntity entity in graphNode.ConfigurationObject.PeakHoldSpectrumDataEntities)
            {
                CreatePeakHoldSpectrumDataEntityTreeNode(entity, factory);
            }
        }
        #endregion // constructor

        #region static

        /// <summary>
        /// Tries to update the reference <see cref="CmPeakHoldProcessing.PeakHoldInputSpectrum"/>.
        /// The reference will be cleared if it could not be resolved among the available input spectra.
        /// </summary>
        private static void CorrectPeakHoldProcessingInputSpectrumReference(CmPeakHoldProcessing processing)
        {
            // An unset reference is left as it is.
            if (processing.PeakHoldInputSpectrum == null)
            {
                return;
            }

            // Stays null when nothing matches, which clears an unresolved reference when it is
            // written back below.
            ISpectrumDataEntity pointRecoveryExtraction = null;
            foreach (ISpectrumDataEntity spectrumDataEntity in processing.GetAvailableInputSpectra())
            {
                // An identical instance is kept as is.
                if (processing.PeakHoldInputSpectrum == spectrumDataEntity)
                {
                    pointRecoveryExtraction = spectrumDataEntity;
                    break;
                }

                // Otherwise a spectrum with an equal Key replaces the stored object; for example,
                // a reference to an older object with key K becomes the available spectrum that
                // has key K.
                if (processing.PeakHoldInputSpectrum != spectrumDataEntity
                    && processing.PeakHoldInputSpectrum.Key.Equals(spectrumDataEntity.Key))
                {
                    pointRecoveryExtraction = spectrumDataEntity;
                    break;
                }
            }

            processing.PeakHoldInputSpectrum = pointRecoveryExtraction;
        }

        #endregion // static

        /// <summary>
        /// Children come back in creation order, with the list as the source.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return m_peakHoldSpectrumDataEntityTreeNodes.Cast<TChild>();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(CmPeakHoldProcessingPane) };
        }

        /// <summary>
        /// Offers one action for adding peak hold spectra; the fixed Guid gives that action a
        /// stable identity.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
                       {
                           new NewChildTreeNodeAction(CmConfigurationNodeTypeProvider.PeakHoldSpectrum,
                                                      new Guid("{7594C464-D7D9-451D-8E54-515A96B7B45A}"),
                                                      CreateNodeFromNewPeakHoldSpectrumDataEntity,
                                                      CreateNodeFromPastPeakHoldSpectrumDataEntity)
                       };
        }

        #region private

        /// <summary>
        /// The entity joins the processing's collection before its name is computed from the
        /// action, and then gets its own tree node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewPeakHoldSpectrumDataEntity
            (NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            CmPeakHoldSpectrumDataEntity entity = new CmPeakHoldSpectrumDataEntity();
            Object.PeakHoldSpectrumDataEntities.Add(entity);
            entity.Name = sender.GetCreatedObjectName(this);

            return CreatePeakHoldSpectrumDataEntityTreeNode(entity, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromPastPeakHoldSpectrumDataEntity
            (NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Pasting only accepts peak hold spectrum entities; anything else raises an
            // ArgumentException naming the parameter.
            CmPeakHoldSpectrumDataEntity entity = configurationNode as CmPeakHoldSpectrumDataEntity;

            if (entity == null)
            {
                throw new ArgumentException("Given configuration node is not of the required type CmPeakHoldSpectrumDataEntity", "configurationNode");
            }

            // The pasted entity is added under its existing name, without the auto-naming used for
            // new entities.
            Object.PeakHoldSpectrumDataEntities.Add(entity);

            return CreatePeakHoldSpectrumDataEntityTreeNode(entity, factory);
        }

        /// <summary>
        /// The single place that builds a child node: it parents the node to this one, records it
        /// in the list, raises the added notification and returns it to the caller.
        /// </summary>
        private PeakHoldSpectrumDataEntityTreeNode CreatePeakHoldSpectrumDataEntityTreeNode(
            CmPeakHoldSpectrumDataEntity entity, IConfiguratorTreeFactory factory)
        {
            PeakHoldSpectrumDataEntityTreeNode peakHoldSpectrumDataEntityTreeNode =
                new PeakHoldSpectrumDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<CmPeakHoldSpectrumDataEntity, CmPeakHoldSpectrumDataEntityGraphNode>(entity,
                                                                                                                                                       e => new CmPeakHoldSpectrumDataEntityGraphNode(e)),
                                                       factory)
                {Parent = this};
            m_peakHoldSpectrumDataEntityTreeNodes.Add(peakHoldSpectrumDataEntityTreeNode);

            NotifyChildAdded(peakHoldSpectrumDataEntityTreeNode);
            return peakHoldSpectrumDataEntityTreeNode;
        }
        #endregion
        #region private members

        /// <summary>
        /// Holds exactly the child nodes that GetChildren exposes; changed only by
        /// CreatePeakHoldSpectrumDataEntityTreeNode and RemoveChildNode.
        /// </summary>
        private readonly List<PeakHoldSpectrumDataEntityTreeNode> m_peakHoldSpectrumDataEntityTreeNodes;

        #endregion // private members
    }
}
