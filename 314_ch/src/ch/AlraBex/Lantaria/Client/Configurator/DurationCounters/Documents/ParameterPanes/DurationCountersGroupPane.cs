/*
 * Edits a duration-counters group through a name field, a state selector and a node-selection tree
 * whose checked nodes mirror the group's input entities. The name and state editors are registered
 * with the controls manager by property name. BindParameters builds the tree on the first bind, or
 * again whenever the helper reports changes, and then pushes the group's input entities in as the
 * selection. When the user changes the selection, the handler works out the difference against the
 * group, adds or removes entities, deletes counters that depend on removed entities, and flags the
 * configuration as changed. The handler is detached while the tree is being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes
{

    /// <summary>
    /// DurationCountersGroup Parameter Pane.
    /// </summary>
    public partial class DurationCountersGroupPane : ParameterBasePane
    {
        #region Fields

        /// <summary>
        /// Set after the first successful tree build; it is never reset, so later rebuilds happen
        /// only because of Helper.HasChanges.
        /// </summary>
        private bool _treeLoaded;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public DurationCountersGroupPane()
        {
            InitializeComponent();

            // Subscribed once here; BindParameters detaches it only while the tree is initialized.
            m_nodeSelectionControl.ConfigurationNodeSelectionChanged += OnConfigurationNodeSelectionChanged;
        }
        #endregion // Constructors

        #region Methods

        #region Protected

        /// <summary>
        /// When overridden by derived classes, allow the registration of their own controls.
        /// </summary>
        protected override void RegisterControls()
        {
            this.ControlsManager.RegisterControl(m_lantariaTextBoxName, "Name");
            this.ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, "State", LantariaAccessRightsDefinitions.LantariaRole.Installer, LantariaAccessRightsDefinitions.LantariaRole.Service);

            this.ControlsManager.RegisterControl(m_nodeSelectionControl);
        }

        /// <summary>
        /// Bind parameters to the logical object.
        /// </summary>
        protected override void BindParameters()
        {
            DurationCountersGroup group = this.GetObject<DurationCountersGroup>();

            // Reset the search and the filter so the bound selection is shown against the full
            // tree.
            m_nodeSelectionControl.ClearSearch();
            m_nodeSelectionControl.ShowSelectedOnly = false;

            // Rebuilding is skipped when nothing changed since the last load; only the selection
            // is refreshed below.
            if (!_treeLoaded || Helper.HasChanges)
            {
                IEnumerable<ConfigurationNodeType> dataEntitiesShortcutEntryNodeTypes = new[]
                {
                    ConfigurationNodeTypeProvider.OrbitDataEntity,
                    ConfigurationNodeTypeProvider.SpectrumDataEntity,
                    ConfigurationNodeTypeProvider.WaveformDataEntity,
                    ConfigurationNodeTypeProvider.Alarm,
                    ConfigurationNodeTypeProvider.AcquisitionMode,
                    DurationCountersConfigurationNodeTypeProvider.DurationCountersProcessingBlock
                };

                // Without detaching, selection changes raised during Initialize would reach the
                // handler and alter InputEntities and HasChanges; the finally block reattaches
                // even if Initialize throws.
                m_nodeSelectionControl.ConfigurationNodeSelectionChanged -= OnConfigurationNodeSelectionChanged;
                try
                {
                    //Initialize just with the top level nodes to get the system defined data
                    m_nodeSelectionControl.Initialize(null,
                        group.ConfigurationView, new[] // This will get all the entities that are of base type DataEntity instead of just the SignalEntity which is the default.
                        {
                            ConfigurationNodeTypeProvider.DataEntity
                        },
                        node => node is IDataEntity,
                        dataEntitiesShortcutEntryNodeTypes);

                    m_nodeSelectionControl.Initialize(group.Root, group.ConfigurationView, new[] // This will get all the entities that are of base type DataEntity instead of just the SignalEntity which is the default.
                        {
                            ConfigurationNodeTypeProvider.DataEntity
                        },
                        node => node is IDataEntity, dataEntitiesShortcutEntryNodeTypes);
                }
                finally
                {
                    m_nodeSelectionControl.ConfigurationNodeSelectionChanged += OnConfigurationNodeSelectionChanged;
                }
                // Not reached if either Initialize throws, so the next bind retries the build.
                _treeLoaded = true;
            }
            m_nodeSelectionControl.SelectedNodes = group.InputEntities;

            base.BindParameters();
        }

        /// <summary>
        /// Called when the user has changed the selected nodes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">Not used.</param>
        private void OnConfigurationNodeSelectionChanged(object sender, EventArgs eventArgs)
        {
            var group = GetObject<DurationCountersGroup>();

            // Lazy, and evaluated inside the add loop, so an entity selected twice is added only
            // once because Contains sees earlier adds.
            var addInputEntities = m_nodeSelectionControl.SelectedNodes.OfType<IDataEntity>().Where(e => group.InputEntities.Contains(e) == false);
            // Materialized with ToArray because the loop below removes from InputEntities while
            // going through this list.
            var removeInputEntities = group.InputEntities.Where(e => !m_nodeSelectionControl.SelectedNodes.Contains(e)).ToArray();

            bool updated = false;
            foreach (var inputEntity in addInputEntities)
            {
                group.InputEntities.Add(inputEntity);
                updated = true;
            }

            foreach (var entity in removeInputEntities)
            {
                var durationCounterEntitiesGroups = group.DurationCounterEntitiesGroups;
                // Collects, across every entities group, the counters whose input is the
                // deselected entity; for example, deselecting entity A deletes each counter fed by
                // A before A itself leaves InputEntities.
                var countersToRemove = durationCounterEntitiesGroups.SelectMany(g => g.DataCounters).Where(e => e.InputEntity.Equals(entity)).ToList();

                countersToRemove.ForEach(c => Helper.DeleteObject(c));
                group.InputEntities.Remove(entity);
                updated = true;
            }

            // Copied on every selection change, even when no entity was added or removed.
            @group.ConfigurationView = m_nodeSelectionControl.SelectedConfigurationView;

            // Child nodes are asked to refresh their names only when the entity set actually
            // changed.
            if (updated)
            {
                foreach (ConfiguratorTreeNode node in Node.Children.OfType<ConfiguratorTreeNode>())
                {
                    node.NotifyNameUpdated();
                }
            }

            // Set unconditionally, which also makes the next BindParameters rebuild the tree.
            Helper.HasChanges = true;
        }

        #endregion // Protected

        #endregion // Methods
    }
}
