/*
 * Presents one duration-counters entities group as a node in the hardware view of the configurator
 * tree. The node sits beneath a duration-counters group node, can be copied, pasted and shown in
 * the gallery, and is edited through a single parameter pane. Its displayed name comes from the
 * stored name, with a placeholder token swapped for the group's threshold value and rectifier
 * abbreviation.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters
{
    internal class DurationCountersEntitiesGroupTreeNode : HierarchicalTreeNode<DurationCountersEntitiesGroupGraphNode, DurationCountersEntitiesGroup, DurationCountersGroupTreeNode>
    {
        #region Constructor

        public DurationCountersEntitiesGroupTreeNode(
            DurationCountersEntitiesGroupGraphNode graphNode,
            IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        #endregion

        #region Overrides of ConfiguratorTreeNode

        public override bool IsVisibleInGallery => true;

        public override bool CanCopy => true;

        public override bool CanPaste => true;

        /// <summary>
        /// The name is computed on each read from the current model values, so it always reflects
        /// the threshold and rectifier held at that moment without the stored name being rewritten.
        /// </summary>
        public override string Name
        {
            get
            {
                var deviceName = base.Object.Name;
                string postFix = DurationCountersEntitiesGroup.NamePostFixPlaceholders;
                // With no rectifier the infix is the threshold followed by one space, so a
                // threshold of 5 gives "5 ". With a rectifier abbreviated R it gives "5 R".
                var infix = $"{base.Object.ThresholdValue} {(Object.Rectifier == null ? string.Empty : Object.Rectifier.Abbreviation)}";
                // Every occurrence of the placeholder is replaced. Trim then drops the trailing
                // space left when the placeholder ends the name and no rectifier is set.
                return deviceName.Replace(postFix, infix).Trim();
            }
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DurationCountersEntitiesGroupPane) };
        }

        #endregion
    }
}
