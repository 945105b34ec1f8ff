/*
 * Builds the configuration-tree node for a processing block and mirrors the block's Processings
 * list as child tree nodes of three kinds: spectral bands, peak hold and spectral lines. The
 * constructor first rebinds the block's input spectrum entries to the spectrum objects currently
 * available, then creates one child node per processing entry. Three NewChildTreeNodeAction
 * entries let the user add a processing, either freshly built with seeded sub-entities or taken
 * from a pasted configuration node. Both paths append the entity to the block's Processings before
 * creating the child, and the Create*TreeNode helpers store the child, set its Parent and raise
 * NotifyChildAdded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Shell.TreeNodes
{
    /// <summary>
    /// Tree node for a CmProcessingBlock in the hardware view; its children come from the two lists
    /// and the single spectral lines slot below.
    /// </summary>
    internal class CmProcessingBlockTreeNode : XmlChildHierarchicalTreeNode<CmProcessingBlockGraphNode, CmProcessingBlock>
    {
        /// <summary>
        /// Children for spectral bands processings, kept in creation order and returned first by
        /// GetChildren.
        /// </summary>
        private readonly List<SpectralBandsProcessingTreeNode> m_spectralBandsProcessingTreeNodes;
        /// <summary>
        /// Children for peak hold processings, returned after the spectral bands children.
        /// </summary>
        private readonly List<PeakHoldProcessingTreeNode> m_peakHoldProcessingTreeNodes;

        /// <summary>
        /// Holds only the most recently created spectral lines child, because each creation
        /// replaces it; null when there is none.
        /// </summary>
        private SpectralLinesProcessingTreeNode m_spectralLinesProcessingTreeNode;

        public CmProcessingBlockTreeNode(CmProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            m_spectralBandsProcessingTreeNodes = new List<SpectralBandsProcessingTreeNode>();
            m_peakHoldProcessingTreeNodes = new List<PeakHoldProcessingTreeNode>();

            // Runs before the loop, so InputSpectra already references the spectrum objects
            // CmAdapter currently offers when the children are built.
            CorrectProcessingBlockInputSpectraReferences(graphNode.ConfigurationObject);

            // Each entry is dispatched on its runtime type; one child node is created per entry,
            // in list order.
            foreach (CmProcessing processing in graphNode.ConfigurationObject.Processings)
            {
                if (processing is CmSpectralBandsProcessing)
                {
                    CreateSpectralBandsProcessingTreeNode(processing as CmSpectralBandsProcessing, factory);
                }
                else if (processing is CmSpectralLinesProcessing)
                {
                    CreateSpectralLinesProcessingTreeNode(processing as CmSpectralLinesProcessing, factory);
                }
                else if (processing is CmPeakHoldProcessing)
                {
                    CreatePeakHoldProcessingTreeNode(processing as CmPeakHoldProcessing, factory);
                }
                else
                {
                    // A processing of any other type aborts construction of the whole block node.
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Only updates the tree side: the node leaves its list or slot, loses its Parent and
        /// NotifyChildRemoved fires; nodes of any other type are ignored without error.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is SpectralBandsProcessingTreeNode sbTreeNode)
            {
                m_spectralBandsProcessingTreeNodes.Remove(sbTreeNode);
                sbTreeNode.Parent = null;
                NotifyChildRemoved(sbTreeNode);
            }
            else if (node is PeakHoldProcessingTreeNode peakHoldTreeNode)
            {
                m_peakHoldProcessingTreeNodes.Remove(peakHoldTreeNode);
                peakHoldTreeNode.Parent = null;
                NotifyChildRemoved(peakHoldTreeNode);
            }
            else if (node is SpectralLinesProcessingTreeNode slTreeNode)
            {
                // The slot is cleared whether or not it held this exact node.
                slTreeNode.Parent = null;
                m_spectralLinesProcessingTreeNode = null;
                NotifyChildRemoved(slTreeNode);
            }
        }

        /// <summary>
        /// Order is spectral bands, then peak hold, then the spectral lines node last.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // The null check keeps an empty slot from yielding a null child.
            if (m_spectralLinesProcessingTreeNode == null)
            {
                return m_spectralBandsProcessingTreeNodes.Cast<TChild>()
                    .Concat(m_peakHoldProcessingTreeNodes.Cast<TChild>());
            }
            return m_spectralBandsProcessingTreeNodes.Cast<TChild>()
                .Concat(m_peakHoldProcessingTreeNodes.Cast<TChild>())
                .Concat(new[]
                {
                    m_spectralLinesProcessingTreeNode
                }.Cast<TChild>());
        }

        protected override Type[] GetPaneTypes()
        {
            // A processing block offers a single parameter pane.
            return new[] { typeof(CmProcessingBlockPane) };
        }

        /// <summary>
        /// Each action pairs a node type and a fixed Guid with one callback that builds a new
        /// processing and one that adopts a pasted node.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
            {
                new NewChildTreeNodeAction(
                    CmConfigurationNodeTypeProvider.SpectralBandsProcessing,
                    new Guid("b9e7fc12-1cff-4393-87ce-7b1482e229a7"),
                    CreateNodeFromNewSpectralBandsProcessing,
                    CreateNodeFromPastSpectralBandsProcessing),
                new NewChildTreeNodeAction(
                    CmConfigurationNodeTypeProvider.PeakHoldProcessing,
                    new Guid("dbd214ab-47b7-4e18-919d-c4dc2d09acdc"),
                    CreateNodeFromNewPeakHoldProcessing,
                    CreateNodeFromPastPeakHoldProcessing),
                new NewChildTreeNodeAction(
                    CmConfigurationNodeTypeProvider.SpectralLinesProcessing,
                    new Guid("12d3dc65-0c85-4c48-9036-8dfdadfcba7c"),
                    CreateNodeFromNewSpectralLinesProcessing,
                    CreateNodeFromPastSpectralLinesProcessing)
            };
        }

        /// <summary>
        /// A new spectral bands processing is seeded with one band aggregation extraction and one
        /// composite band spectrum before it joins the block.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewSpectralBandsProcessing(NewChildTreeNodeAction sender,
            IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var newSpectralBandsProcessing = new CmSpectralBandsProcessing();
            newSpectralBandsProcessing.BandAggregationExtractions.Add(
                BandAggregationExtractionTreeNode.CreateNewConfigurationNode(newSpectralBandsProcessing.BandAggregationExtractions,
                    CmConfigurationNodeTypeProvider.BandAggregationExtraction.Name));
            newSpectralBandsProcessing.CompositeBandSpectrumDataEntities.Add(
                CompositeBandSpectrumDataEntityTreeNode.CreateNewConfigurationNode(newSpectralBandsProcessing,
                    CmConfigurationNodeTypeProvider.CompositeBandSpectrum.Name));

            Object.Processings.Add(newSpectralBandsProcessing);
            // The name is requested only after the entity is already in Processings, with this
            // node passed as context.
            newSpectralBandsProcessing.Name = sender.GetCreatedObjectName(this);

            return CreateSpectralBandsProcessingTreeNode(newSpectralBandsProcessing, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromPastSpectralBandsProcessing(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // A pasted node of the wrong type throws; a matching one is added as it is, without
            // the reference correction applied to pasted peak hold nodes.
            if (!(configurationNode is CmSpectralBandsProcessing spectralBandsProcessingNode))
                throw new ArgumentException("Node is not a Spectral Bands Processing node.",
                    nameof(configurationNode));

            Object.Processings.Add(spectralBandsProcessingNode);

            return CreateSpectralBandsProcessingTreeNode(spectralBandsProcessingNode, factory);
        }

        /// <summary>
        /// Shared by the constructor and both user paths; GetNode receives the entity together with
        /// a lambda that supplies a CmSpectralBandsProcessingGraphNode for it.
        /// </summary>
        private SpectralBandsProcessingTreeNode CreateSpectralBandsProcessingTreeNode(CmSpectralBandsProcessing entity,
            IConfiguratorTreeFactory factory)
        {
            var newFftProcessingNode = new SpectralBandsProcessingTreeNode(
                ConfiguratorGraphFactory.GetNode(entity, e => new CmSpectralBandsProcessingGraphNode(e)),
                factory);

            // The node is stored and parented before NotifyChildAdded fires, so GetChildren
            // already includes it when listeners react.
            m_spectralBandsProcessingTreeNodes.Add(newFftProcessingNode);
            newFftProcessingNode.Parent = this;
            NotifyChildAdded(newFftProcessingNode);

            return newFftProcessingNode;
        }

        private IConfiguratorTreeNode CreateNodeFromNewPeakHoldProcessing(NewChildTreeNodeAction sender,
            IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // A new peak hold processing is seeded with one peak hold spectrum entity.
            var newPeakHoldProcessing = new CmPeakHoldProcessing();
            newPeakHoldProcessing.PeakHoldSpectrumDataEntities.Add(
                PeakHoldSpectrumDataEntityTreeNode.CreateNewConfigurationNode(newPeakHoldProcessing,
                    CmConfigurationNodeTypeProvider.PeakHoldSpectrum.Name));

            Object.Processings.Add(newPeakHoldProcessing);
            newPeakHoldProcessing.Name = sender.GetCreatedObjectName(this);

            return CreatePeakHoldProcessingTreeNode(newPeakHoldProcessing, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromPastPeakHoldProcessing(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CmPeakHoldProcessing peakHoldProcessingNode))
            {
                throw new ArgumentException("Node is not a Peak Hold Processing node.",
                    nameof(configurationNode));
            }

            // The pasted object may still point at a spectrum from its source context, so its
            // input is rebound, or cleared, before it joins the block.
            CorrectPeakHoldProcessingInputSpectrumReference(peakHoldProcessingNode);

            Object.Processings.Add(peakHoldProcessingNode);
            return CreatePeakHoldProcessingTreeNode(peakHoldProcessingNode, factory);
        }

        private PeakHoldProcessingTreeNode CreatePeakHoldProcessingTreeNode(CmPeakHoldProcessing entity,
            IConfiguratorTreeFactory factory)
        {
            // Same store, parent and notify sequence as for spectral bands, using the peak hold
            // list.
            var newPeakHoldProcessingNode = new PeakHoldProcessingTreeNode(
                ConfiguratorGraphFactory.GetNode(entity, e => new CmPeakHoldProcessingGraphNode(e)),
                factory);

            m_peakHoldProcessingTreeNodes.Add(newPeakHoldProcessingNode);
            newPeakHoldProcessingNode.Parent = this;
            NotifyChildAdded(newPeakHoldProcessingNode);

            return newPeakHoldProcessingNode;
        }

        private IConfiguratorTreeNode CreateNodeFromNewSpectralLinesProcessing(NewChildTreeNodeAction sender,
            IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // A new spectral lines processing is seeded with one composite line spectrum entity.
            var newSpectralLinesProcessing = new CmSpectralLinesProcessing();
            newSpectralLinesProcessing.CompositeLineSpectrumDataEntities.Add(
                CompositeLineSpectrumDataEntityTreeNode.CreateNewConfigurationNode(newSpectralLinesProcessing,
                    CmConfigurationNodeTypeProvider.CompositeLineSpectrum.Name));

            Object.Processings.Add(newSpectralLinesProcessing);
            newSpectralLinesProcessing.Name = sender.GetCreatedObjectName(this);

            return CreateSpectralLinesProcessingTreeNode(newSpectralLinesProcessing, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromPastSpectralLinesProcessing(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CmSpectralLinesProcessing spectralLinesProcessingNode))
                throw new ArgumentException("Node is not a Spectral Bands Processing node.",
                    nameof(configurationNode));

            Object.Processings.Add(spectralLinesProcessingNode);

            return CreateSpectralLinesProcessingTreeNode(spectralLinesProcessingNode, factory);
        }

        private SpectralLinesProcessingTreeNode CreateSpectralLinesProcessingTreeNode(CmSpectralLinesProcessing entity,
            IConfiguratorTreeFactory factory)
        {
            var newFftProcessingNode = new SpectralLinesProcessingTreeNode(
                ConfiguratorGraphFactory.GetNode(entity, e => new CmSpectralLinesProcessingGraphNode(e)),
                factory);

            // Overwrites any existing spectral lines child reference; the earlier node keeps its
            // Parent.
            m_spectralLinesProcessingTreeNode = newFftProcessingNode;
            newFftProcessingNode.Parent = this;
            NotifyChildAdded(newFftProcessingNode);

            return newFftProcessingNode;
        }

        /// <summary>
        /// For each available input spectrum, finds the block entry with the same Key; if that
        /// entry holds an object that is not Equals to the available one, the entry is replaced by
        /// a new one pointing at the available object. IsDisabled and UserId are copied over.
        /// Example: an entry with key K references old object A, and the available spectrum B also
        /// has key K; if A does not equal B, the entry is replaced by one that references B with
        /// the same flags. Entries whose key matches no available spectrum are left unchanged.
        /// </summary>
        private static void CorrectProcessingBlockInputSpectraReferences(CmProcessingBlock processingBlock)
        {
            foreach (ISpectrumDataEntity spectrum in CmAdapter.GetAvailableInputSpectrumDataEntities(processingBlock.Root))
            {
                CmSpectrumDataEntityEntry currentEntry = processingBlock.InputSpectra.FirstOrDefault(x =>
                    x.SpectrumDataEntity.Key.Equals(spectrum.Key));
                // Available spectra that the block does not use are skipped.
                if (currentEntry == null)
                    continue;

                if (!Equals(currentEntry.SpectrumDataEntity, spectrum))
                {
                    // Removal and insertion change InputSpectra, not the sequence being iterated,
                    // so the loop stays valid.
                    processingBlock.InputSpectra.Remove(currentEntry);
                    processingBlock.InputSpectra.Add(new CmSpectrumDataEntityEntry
                    {
                        IsDisabled = currentEntry.IsDisabled,
                        SpectrumDataEntity = spectrum,
                        UserId = currentEntry.UserId
                    });
                }
            }
        }

        /// <summary>
        /// Scans the processing's available input spectra in order; the first one that is the same
        /// instance as the current input, or that has the same Key, becomes the input. If nothing
        /// matches, or the current input is null, the input ends up null. Example: the current
        /// input is object A with key K; the available spectra are X (key J) and B (key K); X fails
        /// both tests, and B matches by key, so B becomes the input.
        /// </summary>
        private static void CorrectPeakHoldProcessingInputSpectrumReference(CmPeakHoldProcessing processing)
        {
            ISpectrumDataEntity newInput = null;
            foreach (ISpectrumDataEntity spectrum in processing.GetAvailableInputSpectra())
            {
                // if existing peak hold processing object is found in alternative sources, set new reference to new source.
                if (ReferenceEquals(processing.PeakHoldInputSpectrum, spectrum))
                {
                    newInput = spectrum;
                    break;
                }

                if (!ReferenceEquals(processing.PeakHoldInputSpectrum, spectrum) &&
                    processing.PeakHoldInputSpectrum != null &&
                    processing.PeakHoldInputSpectrum.Key.Equals(spectrum.Key))
                {
                    newInput = spectrum;
                    break;
                }
            }

            // Assigned unconditionally, so an unmatched input is cleared rather than kept.
            processing.PeakHoldInputSpectrum = newInput;
        }
    }
}
