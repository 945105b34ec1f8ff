/*
 * Base for the nodes of a virtual DevExpress tree list that shows the configuration nodes of one
 * view and lets the user tick the mappable items beneath them. Each node wraps an
 * IConfigurationNode, hands its Children list to the tree and holds the shared root object.
 * Filtering, check-state aggregation, type-name collection and data-entity collection all recurse
 * through Children from the top down. CheckAll pushes a state down and UpdateCheckState then
 * recomputes the parents, so the two calls go in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    public abstract class ConfigurationTreeNode : TreeList.IVirtualTreeListData, Lantaria.Controls.ISortableItem
    {
        protected BindingList<ConfigurationTreeNode> Children = new BindingList<ConfigurationTreeNode>();

        public bool Visible { get; protected set; } = true;

        private bool _expanded;
        /// <summary>
        /// Set by ApplyFilter when an active filter keeps this node, and then blocks changes to
        /// Expanded.
        /// </summary>
        private bool _filtered;

        protected ConfigurationView ConfigurationView;

        public IConfigurationNode ConfigurationNode { get; protected set; }

        public virtual CheckState CheckState { get; set; }

        public virtual string Name
        {
            get { return ConfigurationNode.GetName(ConfigurationView); }
        }

        public ConfigurationView View
        {
            get { return ConfigurationView; }
        }


        public ConfigurationNodeType Type
        {
            get { return ConfigurationNode.Type; }
        }

        public virtual string TypeName
        {
            get { return null; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                // While a filter holds this node open, expand and collapse requests from outside
                // are ignored.
                if (!_filtered)
                {
                    _expanded = value;
                }
            }
        }


        protected ConfigurationTreeNode(ConfigurationTreeRootNode root, IConfigurationNode configurationNode, ConfigurationView configurationView)
        {
            Root = root;
            ConfigurationNode = configurationNode;
            ConfigurationView = configurationView;
        }

        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.FieldName)
            {
                case FieldbusBaseConst.UiLantariaPointName:
                    info.CellData = Name;
                    break;
                case FieldbusBaseConst.UiLantariaPointTypeName:
                    // Group nodes show an empty type cell; the leaf override shows the item's type
                    // instead.
                    info.CellData = "";
                    break;
            }
        }

        public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = Children;
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public bool IsSystemDataNode
        {
            get
            {
                var de = GetDataEntities();
                // True only when at least one data entity lies below and every one of them is in
                // the System domain; an empty subtree gives false.
                return de.Count() != 0 && de.All(e => e.DataDomain.Equals(DataDomain.System) || e.DataDomain.Equals(DataDomain.System));
            }
        }

        private IEnumerable<IDataEntity> GetDataEntities()
        {
            var list = new List<IDataEntity>();
            GetDataEntities(list);
            return list;

        }

        public ConfigurationTreeRootNode Root { get; }

        /// <summary>
        /// Maps each view to the node types that may appear in it; IsNodeTypeOfView throws
        /// KeyNotFoundException for a view not listed here.
        /// </summary>
        private static readonly Dictionary<ConfigurationView, ConfigurationNodeType[]> _nodeTypesForView = new Dictionary<ConfigurationView, ConfigurationNodeType[]>
        {
            {
                ConfigurationView.Hardware,
                new[] {ConfigurationNodeTypeProvider.HardwareGroup, ConfigurationNodeTypeProvider.HardwareDevice, ConfigurationNodeTypeProvider.Server, ConfigurationNodeTypeProvider.GatewayGroup, ConfigurationNodeTypeProvider.ProcessingBlock, ConfigurationNodeTypeProvider.Extraction, ConfigurationNodeTypeProvider.Processing, ConfigurationNodeTypeProvider.DataEntity, ConfigurationNodeTypeProvider.Gateway}

            },
            {
                ConfigurationView.Machinery,
                new[] {ConfigurationNodeTypeProvider.FacilityUnit, ConfigurationNodeTypeProvider.Point, ConfigurationNodeTypeProvider.Stage, ConfigurationNodeTypeProvider.BearingPlane, ConfigurationNodeTypeProvider.DataEntity, ConfigurationNodeTypeProvider.ShaftChild}
            }
        };

        public virtual void ApplyFilter(string filterText, List<Type> filterItemsType, bool showSystemData, ConfigurationView configurationView)
        {
            Visible = false;

            // A node from another view stays hidden, but its children are still visited so their
            // Visible flags are recomputed too.
            if (!Equals(configurationView, ConfigurationView))
            {
                foreach (ConfigurationTreeNode child in Children)
                {
                    child.ApplyFilter(string.Empty, filterItemsType, showSystemData, configurationView);
                }
                return;
            }

            // When this node's name matches, or no text is given, every descendant passes the text
            // test and only the type filter remains; filter "pump" on group "Pump A" shows all its
            // allowed leaves.
            if (string.IsNullOrEmpty(filterText) || Name.ToLower().Contains(filterText.ToLower()))
            {
                _filtered = !string.IsNullOrEmpty(filterText);
                foreach (ConfigurationTreeNode child in Children)
                {
                    child.ApplyFilter(string.Empty, filterItemsType, showSystemData, configurationView);
                    if (child.Visible)
                    {
                        // A group is shown only through a visible child, so a node without
                        // children always ends up hidden.
                        Visible = true;
                    }
                }
            }
            else
            {
                // Otherwise the text is passed down, and any child that stays visible keeps this
                // node visible and marks it filtered.
                foreach (ConfigurationTreeNode child in Children)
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
        /// Updates the visible children first and then aggregates them, so one call refreshes this
        /// node's whole visible subtree.
        /// </summary>
        public virtual void UpdateCheckState()
        {
            int checketSelected = 0;
            int checketDeselected = 0;
            int checketIndetermined = 0;
            foreach (ConfigurationTreeNode child in Children)
            {
                // Hidden children are neither updated nor counted, so a filter changes the state
                // shown on their parents.
                if (child.Visible)
                {
                    child.UpdateCheckState();
                    switch (child.CheckState)
                    {
                        case CheckState.Checked:
                            checketSelected++;
                            break;
                        case CheckState.Unchecked:
                            checketDeselected++;
                            break;
                        case CheckState.Indeterminate:
                            checketIndetermined++;
                            break;
                    }
                }
            }
            // Two Checked children and nothing else give Checked; one Checked and one Unchecked
            // give Indeterminate; no visible children at all also give Indeterminate.
            if ((checketSelected > 0) && (checketDeselected == 0) && (checketIndetermined == 0))
            {
                CheckState = CheckState.Checked;
            }
            else if ((checketDeselected > 0) && (checketSelected == 0) && (checketIndetermined == 0))
            {
                CheckState = CheckState.Unchecked;
            }
            else
            {
                CheckState = CheckState.Indeterminate;
            }
        }

        // When a group node is updated, the CheckState of all children will be updated as well
        // An UpdateCheckState() on the root node should follow to update all parent nodes
        public void CheckAll(CheckState checkState)
        {
            // Hidden nodes and their whole subtree keep their state, so a check applied under a
            // filter touches only what is shown.
            if (Visible)
            {
                CheckState = checkState;
                foreach (ConfigurationTreeNode child in Children)
                {
                    child.CheckAll(checkState);
                }
            }
        }

        public virtual void GetUsedTypeNames(List<string> typeNames)
        {
            foreach (ConfigurationTreeNode child in Children)
            {
                child.GetUsedTypeNames(typeNames);
            }
        }

        protected IEnumerable<IConfigurationNode> GetChildConfigurationNodes(ConfigurationView view)
        {
            // Keeps only active children whose type belongs to this node's view.
            return ConfigurationNode.GetChildren(ConfigurationView).Where(IsNodeTypeOfView).Where(d => d.IsActive);
        }

        internal void GetDataEntities(List<IDataEntity> list)
        {
            // Descent stops at a data entity, so entities nested below another entity are not
            // collected.
            if (ConfigurationNode is IDataEntity)
            {
                list.Add((IDataEntity)ConfigurationNode);
            }
            else
            {
                foreach (ConfigurationTreeNode node in Children)
                {
                    node.GetDataEntities(list);
                }
            }
        }

        protected abstract void InitializeChildren(ConfigurationView view);

        private bool IsNodeTypeOfView(IConfigurationNode c)
        {
            // A node fits when its type matches, via Is, any type listed for this node's view.
            return _nodeTypesForView[ConfigurationView].Any(c.Type.Is);
        }
    }
}
