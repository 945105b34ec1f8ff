/*
 * Acts as the unseen top of the configuration tree. It gives the tree list its top-level nodes and
 * passes filtering, check-state updates, type-name gathering and data-entity collection out to
 * them. It also owns the list in which every leaf registers its item and selection flag, and
 * GetSelectedPoints reads that list rather than walking the tree. Clear empties both the nodes and
 * that list, so it has to run before a rebuild constructs new leaves.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public class ConfigurationTreeRootNode : TreeList.IVirtualTreeListData
    {
        #region - Construction -

        public ConfigurationTreeRootNode()
        {
            _children = new BindingList<ConfigurationTreeNode>();
        }

        #endregion - Construction -

        #region - IVirtualTreeListData -

        public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = _children;
        }

        /// <summary>
        /// The root has no cells of its own.
        /// </summary>
        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        #endregion - IVirtualTreeListData -

        #region - Public Members -

        #region  - Public Properties -

        /// <summary>
        /// Exposes the same list as an IEnumerable, and AddChild is the way to add to it.
        /// </summary>
        public IEnumerable<ConfigurationTreeNode> Children
        {
            get
            {
                return _children;
            }
        }

        /// <summary>
        /// The list is rebuilt on every read by walking the top-level nodes.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities
        {
            get
            {
                return GetDataEntities();
            }
        }

        public bool Visible
        {
            // False until ApplyFilter runs, even though each node starts out visible.
            get { return _visible; }
        }

        #endregion - Public Properties -

        #region - Public Member Functions -

        public virtual void GetUsedTypeNames(List<string> typeNames)
        {
            foreach (var child in Children)
            {
                child.GetUsedTypeNames(typeNames);
            }
        }

        public void AddChild(ConfigurationTreeNode child)
        {
            _children.Add(child);
        }

        public void Clear()
        {
            // Both lists must be emptied together, because leftover pairs would keep old items in
            // GetSelectedPoints.
            _children.Clear();
            _mappableItems.Clear();
        }

        public void ApplyFilter(string filterText, List<Type> filterTypes, bool showSystemData, ConfigurationView configurationView)
        {
            // The root is visible if any top-level node stays visible after its own filtering.
            _visible = false;
            foreach (var child in _children)
            {
                child.ApplyFilter(filterText, filterTypes, showSystemData, configurationView);
                if (child.Visible)
                {
                    _visible = true;
                }
            }
        }

        public void UpdateCheckState()
        {
            // Unlike the node version, every top-level node is updated here, whether or not it is
            // visible.
            foreach (var child in _children)
            {
                child.UpdateCheckState();
            }
        }

        public List<ICommunicationInterfaceMappableItem> GetSelectedPoints()
        {
            var selectedPoints = new List<ICommunicationInterfaceMappableItem>();
            // Reads the flags in registration order, whatever the leaves' visibility. An item
            // registered by two leaves can be returned twice.
            foreach (var keyValuePair in _mappableItems)
            {
                if (keyValuePair.Value.Status)
                {
                    selectedPoints.Add(keyValuePair.Key);
                }
            }
            return selectedPoints;
        }

        #endregion - Public Member Functions -

        #region - Public Data Members -

        /// <summary>
        /// Leaves append to this list in their constructors; Clear empties it.
        /// </summary>
        public List<KeyValuePair<ICommunicationInterfaceMappableItem,
                                 MappableItemSelectionStatus>> AllDataEntities
        {
            get
            {
                return _mappableItems;
            }
        }
        #endregion - Public Data Members -

        #endregion - Public Members -

        #region - Private Members -

        #region - Private Functions -

        private IEnumerable<IDataEntity> GetDataEntities()
        {
            var list = new List<IDataEntity>();
            GetDataEntities(list);
            return list;
        }

        private void GetDataEntities(List<IDataEntity> list)
        {
            foreach (var child in Children)
            {
                child.GetDataEntities(list);
            }
        }

        #endregion - Private Functions -

        #region - Private Data Members -

        private readonly BindingList<ConfigurationTreeNode> _children;
        private bool _visible;
        /// <summary>
        /// Each entry shares its status object with one leaf, so check changes on the leaf show up
        /// here without copying back.
        /// </summary>
        private readonly List<KeyValuePair<ICommunicationInterfaceMappableItem,
                                            MappableItemSelectionStatus>> _mappableItems
                = new List<KeyValuePair<ICommunicationInterfaceMappableItem,
                                       MappableItemSelectionStatus>>();

        #endregion - Private Data Members -

        #endregion - Private Members -
    }
}
