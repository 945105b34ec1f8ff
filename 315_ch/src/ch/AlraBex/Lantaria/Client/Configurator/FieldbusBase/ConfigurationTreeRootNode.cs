/*
 * Invisible top of the configuration tree: it supplies the top-level nodes to the virtual tree
 * list and forwards filtering, check-state updates and type-name collection to them. It also owns
 * the flat list of selection entries that each leaf adds when built, which lets GetSelectedPoints
 * answer without walking the tree. Unless Clear runs before a rebuild, entries of the old leaves
 * stay in that list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    public class ConfigurationTreeRootNode : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Filled by ConfigurationTreeLeaf constructors and emptied by Clear.
        /// </summary>
        private readonly List<KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus>> m_mappableItems = new List<KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus>>();
        private readonly BindingList<ConfigurationTreeNode> m_children;
        private bool m_visible;

        public IEnumerable<ConfigurationTreeNode> Children
        {
            get { return m_children; }
        }

        /// <summary>
        /// Each read walks the tree again and returns a new list.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities
        {
            get { return GetDataEntities(); }
        }

        public bool Visible
        {
            get { return m_visible; }
        }


        /// <summary>
        /// Exposed as the mutable list itself so that leaf constructors can add their entries to
        /// it.
        /// </summary>
        public List<KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus>> AllDataEntities
        {
            get { return m_mappableItems; }
        }

        public ConfigurationTreeRootNode()
        {
            m_children = new BindingList<ConfigurationTreeNode>();
        }


        public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = m_children;
        }

        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public virtual void GetUsedTypeNames(List<string> typeNames)
        {
            foreach (ConfigurationTreeNode child in Children)
            {
                child.GetUsedTypeNames(typeNames);
            }
        }

        public void AddChild(ConfigurationTreeNode child)
        {
            m_children.Add(child);
        }

        /// <summary>
        /// The child nodes and their selection entries are removed.
        /// </summary>
        public void Clear()
        {
            m_children.Clear();
            m_mappableItems.Clear();
        }



        public void ApplyFilter(string filterText, List<System.Type> filterTypes, bool showSystemData, ConfigurationView configurationView)
        {
            // After a filter pass the root counts as visible only if at least one top-level node
            // stayed visible.
            m_visible = false;
            foreach (ConfigurationTreeNode child in m_children)
            {
                child.ApplyFilter(filterText, filterTypes, showSystemData, configurationView);
                if (child.Visible)
                {
                    m_visible = true;
                }
            }
        }

        public void UpdateCheckState()
        {
            foreach (ConfigurationTreeNode child in m_children)
            {
                // Each top-level node recomputes its own subtree; the root itself keeps no check
                // state.
                child.UpdateCheckState();
            }
        }

        public List<IFieldbusMappableItem> GetSelectedPoints()
        {
            var selectedItems = new List<IFieldbusMappableItem>();
            // Entries come out in the order the leaves were built; each leaf adds its own entry,
            // so an item held by two leaves can appear twice.
            foreach (KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus> mappableItemStatus in m_mappableItems)
            {
                if (mappableItemStatus.Value.Status)
                {
                    selectedItems.Add(mappableItemStatus.Key);
                }
            }
            return selectedItems;
        }

        private IEnumerable<IDataEntity> GetDataEntities()
        {
            var list = new List<IDataEntity>();
            GetDataEntities(list);
            return list;
        }

        private void GetDataEntities(List<IDataEntity> list)
        {
            // Each top-level node collects its branch and stops descending at the first data
            // entity it meets.
            foreach (ConfigurationTreeNode node in Children)
            {
                node.GetDataEntities(list);
            }
        }
    }
}
