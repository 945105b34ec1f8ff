/*
 * Provides the shared behaviour of every non-root node in the configuration tree. It feeds the
 * virtual tree list its cell values and its Children list, and it walks that list recursively to
 * filter, to derive check states, to gather type names and to collect data entities. Visible,
 * which ApplyFilter sets, decides which children UpdateCheckState and CheckAll visit, so running
 * those two after a filter change keeps the check states in step with what is shown. Each node
 * keeps the view it was built for: filtering with a different view hides the node, and its name is
 * looked up for its stored view.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    /// <summary>
    /// Base node of the configuration tree.
    /// </summary>
    public abstract class ConfigurationTreeNode : TreeList.IVirtualTreeListData, ISortableItem
    {
        #region - Constructor -

        /// <summary>
        /// Simple class constructor initialising members with their default value.
        /// </summary>
        protected ConfigurationTreeNode(ConfigurationTreeRootNode root, IConfigurationNode configurationNode, ConfigurationView configurationView)
        {
            Root = root;
            ConfigurationNode = configurationNode;
            ConfigurationView = configurationView;
        }

        #endregion

        #region  - Overrideable Functions -

        /// <summary>
        /// Only the name and type columns are filled, and groups show an empty type cell. Other
        /// columns are left as the tree list passed them in.
        /// </summary>
        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.FieldName)
            {
                case CommunicationInterfaceBaseStrings.COLUMN_NAME_FILTER:
                    {
                        info.CellData = Name;
                        break;
                    }
                case CommunicationInterfaceBaseStrings.COLUMN_TYPE_FILTER:
                    {
                        info.CellData = "";
                        break;
                    }
            }
        }

        /// <summary>
        /// Method to provide the required information about the children objects that belong to the current object.
        /// </summary>
        /// <param name="info"></param>
        public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // The tree list receives the node's own BindingList object, not a copy.
            info.Children = Children;
        }

        /// <summary>
        /// Method to set new value of the node field. 
        /// This method is called after the editor value has been validated and the ReadOnly option is disabled.
        /// </summary>
        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// flag to determine if the node is a system node or not.
        /// </summary>
        public bool IsSystemDataNode
        {
            get
            {
                IEnumerable<IDataEntity> dataEntities = GetDataEntities();
                // True only when there is at least one data entity below and each one is System or
                // Temporary, so a node with none counts as not system data. The whole subtree is
                // collected again on every read.
                return !dataEntities.Count().Equals(0) && dataEntities.All(e => e.DataDomain.Equals(DataDomain.System) || e.DataDomain.Equals(DataDomain.Temporary));
            }
        }

        #endregion

        #region - Protected Properties -

        /// <summary>
        /// Subclasses fill this list, and every recursive walk in this class goes through it.
        /// </summary>
        protected BindingList<ConfigurationTreeNode> Children = new BindingList<ConfigurationTreeNode>();

        #endregion - Protected Properties -

        #region - Public Propertes -

        public ConfigurationTreeRootNode Root { get; }

        public bool Visible { get; protected set; } = true;

        public IConfigurationNode ConfigurationNode
        {
            get;
            protected set;
        }

        public virtual CheckState CheckState { get; set; }

        public virtual string Name
        {
            get
            {
                return ConfigurationNode.GetName(ConfigurationView);
            }
        }

        public ConfigurationView View => ConfigurationView;

        public ConfigurationNodeType Type => ConfigurationNode.Type;

        public virtual string TypeName
        {
            get { return null; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                // While _filtered is true, expand and collapse requests are dropped and _expanded
                // keeps its value.
                if (!_filtered)
                    _expanded = value;
            }
        }

        #endregion - Public Propertes -

        #region - Data Members -

        #region - Protected Data Members -

        protected ConfigurationView ConfigurationView;

        #endregion - Protected Data Members -

        #region - Private Data Members -

        private bool _expanded, _filtered;

        #endregion - Private data Members -

        #endregion - Data Members - 

        #region - Public Functions -

        public virtual void ApplyFilter(string filterText, List<Type> filterItemsType, bool showSystemData, ConfigurationView configurationView)
        {
            // The node starts hidden and turns visible only if at least one child ends up visible.
            // A group whose own name matches but has no visible child therefore stays hidden.
            Visible = false;

            // A node built for another view stays hidden. Its children are still walked with an
            // empty filter so that their Visible flags are recomputed for the requested view.
            if (!object.Equals(configurationView, ConfigurationView))
            {
                foreach (var child in Children)
                {
                    child.ApplyFilter(String.Empty, filterItemsType, showSystemData, configurationView);
                }
                return;
            }

            // Once the node itself matches, its whole subtree is shown by passing an empty filter
            // down, which leaves only the type and view tests. For example, the filter "pump" on a
            // node named "Pump A" lets through every leaf beneath it that passes the type list.
            if (String.IsNullOrEmpty(filterText) || Name.ToLower().Contains(filterText.ToLower()))
            {
                // An empty filter clears the flag, which lets Expanded take new values again,
                // while a real match sets it.
                _filtered = String.IsNullOrEmpty(filterText) == false;

                foreach (var child in Children)
                {
                    child.ApplyFilter(String.Empty, filterItemsType, showSystemData, configurationView);
                    if (child.Visible)
                    {
                        Visible = true;
                    }
                }
            }
            else
            {
                // With no match here, the filter text goes down unchanged. This node then appears
                // only as the path to a matching descendant, which also marks it as filtered.
                foreach (var child in Children)
                {
                    child.ApplyFilter(filterText, filterItemsType, showSystemData, configurationView);
                    if (child.Visible)
                    {
                        Visible = true;
                        _filtered = true;
                    }
                }
            }
        }


        /// <summary>
        /// Updates the check state according to the state of the nodes, preventing the setting of CheckState directly.
        /// </summary>
        public virtual void UpdateCheckState()
        {
            // Derives the state post-order: visible children update first and are then counted.
            // Hidden children are neither updated nor counted.
            var checkedNodes = 0;
            var uncheckedNodes = 0;
            var indeterminateNodes = 0;

            foreach (var child in Children)
            {
                if (child.Visible)
                {
                    child.UpdateCheckState();
                    switch (child.CheckState)
                    {
                        case CheckState.Checked:
                            {
                                checkedNodes++;
                                break;
                            }
                        case CheckState.Unchecked:
                            {
                                uncheckedNodes++;
                                break;
                            }
                        case CheckState.Indeterminate:
                            {
                                indeterminateNodes++;
                                break;
                            }
                    }
                }
            }

            // All counted children Checked gives Checked, and all Unchecked gives Unchecked. Any
            // mix, any Indeterminate child, or no visible child at all gives Indeterminate. For
            // example, two checked children and one unchecked child yield Indeterminate.
            if(checkedNodes > 0 && uncheckedNodes == 0 && indeterminateNodes == 0)
            {
                CheckState = CheckState.Checked;
            }
            else if (uncheckedNodes > 0 && checkedNodes == 0 && indeterminateNodes == 0)
            {
                CheckState = CheckState.Unchecked;
            }
            else
            {
                CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Pushes one state down the visible part of the subtree. A hidden node stops the walk, so
        /// it and its descendants keep their state, and on leaves the call sets the selection flag.
        /// </summary>
        public void CheckAll(CheckState checkState)
        {
            if(Visible)
            {
                CheckState = checkState;
                foreach (var child in Children)
                {
                    child.CheckAll(checkState);
                }
            }
        }

        /// <summary>
        /// Returns a list of all different point type names used in the children.
        /// </summary>
        public virtual void GetUsedTypeNames(List<string> typeNames)
        {
            // Groups add nothing themselves; only leaves contribute names, through their override.
            foreach (var child in Children)
            {
                child.GetUsedTypeNames(typeNames);
            }
        }

        /// <summary>
        /// Gets all the data entities of one node (only the leaf) and its children.
        /// </summary>
        internal void GetDataEntities(List<IDataEntity> list)
        {
            // Descent stops at the first node whose ConfigurationNode is a data entity, so
            // entities nested below that node are not collected.
            if (ConfigurationNode is IDataEntity)
            {
                list.Add((IDataEntity)ConfigurationNode);
                return;
            }

            foreach (var child in Children)
            {
                child.GetDataEntities(list);
            }
        }

        #endregion

        #region - Protected Functions -

        protected IEnumerable<IConfigurationNode> GetChildConfigurationNodes(ConfigurationView view)
        {
            // Keeps children that are active and whose type passes Is for at least one type
            // allowed in the view. The dictionary indexer throws KeyNotFoundException for any view
            // other than Hardware or Machinery.
            return ConfigurationNode.GetChildren(view).Where(configurationNode =>
                _nodeTypesForView[view].Any(configurationNode.Type.Is) &&
                configurationNode.IsActive);
        }
        #endregion

        #region - Private Functions -

        private IEnumerable<IDataEntity> GetDataEntities()
        {
            var list = new List<IDataEntity>();
            GetDataEntities(list);
            return list;
        }

        #endregion

        #region - Private data members -

        /// <summary>
        /// Lists, for each view, the node types that GetChildConfigurationNodes lets through;
        /// DataEntity appears in both views.
        /// </summary>
        private static readonly Dictionary<ConfigurationView, ConfigurationNodeType[]> _nodeTypesForView =
            new Dictionary<ConfigurationView, ConfigurationNodeType[]>()
            {
                {
                    ConfigurationView.Hardware,
                    new [] {
                        ConfigurationNodeTypeProvider.HardwareGroup,
                        ConfigurationNodeTypeProvider.HardwareDevice,
                        ConfigurationNodeTypeProvider.Server,
                        ConfigurationNodeTypeProvider.GatewayGroup,
                        ConfigurationNodeTypeProvider.ProcessingBlock,
                        ConfigurationNodeTypeProvider.Extraction,
                        ConfigurationNodeTypeProvider.Processing,
                        ConfigurationNodeTypeProvider.DataEntity,
                        ConfigurationNodeTypeProvider.Gateway,
                        ConfigurationNodeTypeProvider.Slot
                    }
                },
                {
                    ConfigurationView.Machinery,
                    new []{
                        ConfigurationNodeTypeProvider.Facility,
                        ConfigurationNodeTypeProvider.MachineTrain,
                        ConfigurationNodeTypeProvider.Machine,
                        ConfigurationNodeTypeProvider.Point,
                        ConfigurationNodeTypeProvider.DataEntity,
                        ConfigurationNodeTypeProvider.MachineComponent,
                        ConfigurationNodeTypeProvider.MachineComponentPointLocation }
                }
            };
        #endregion - Private data members -
    }
}
