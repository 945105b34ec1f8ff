/*
 * Shows one fieldbus-mappable item as a leaf with a check box in the configuration tree. The check
 * box reads and writes a selection flag that the constructor registers with the root, so the root
 * can collect checked items without walking the tree. Name and type text come from the mappable
 * item. Filtering hides the leaf unless its view matches, the text fits and its runtime type is
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    public class ConfigurationTreeLeaf : ConfigurationTreeNode
    {
        /// <summary>
        /// KeyValuePair is a struct, but its Value is a class instance, so the status object here
        /// and the one in Root.AllDataEntities are one and the same.
        /// </summary>
        private readonly KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus> _selectionStatus;

        public IFieldbusMappableItem FieldbusMappableItem
        {
            get { return _selectionStatus.Key; }
        }

        public override CheckState CheckState
        {
            get { return _selectionStatus.Value.Status ? CheckState.Checked : CheckState.Unchecked; }
            // Only Checked stores true; Unchecked and Indeterminate both store false.
            set { _selectionStatus.Value.Status = value == CheckState.Checked; }
        }

        public override string Name
        {
            get { return FieldbusMappableItem.Name; }
        }

        public override string TypeName
        {
            get { return  FieldbusMappableItem.TypeDescription; }
        }

        public ConfigurationTreeLeaf(ConfigurationTreeRootNode root, IConfigurationNode node, IFieldbusMappableItem mappableItem, ConfigurationView configurationView)
            : base(root, node, configurationView)
        {
            _selectionStatus = new KeyValuePair<IFieldbusMappableItem, MappableItemSelectionStatus>(mappableItem, new MappableItemSelectionStatus {Status = false});
            // Registering the pair here is what lets GetSelectedPoints see this leaf; the root's
            // Clear drops the entry again.
            Root.AllDataEntities.Add(_selectionStatus);
        }

        public override void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.FieldName)
            {
                case FieldbusBaseConst.UiLantariaPointName:
                    info.CellData = Name;
                    break;
                case FieldbusBaseConst.UiLantariaPointTypeName:
                    info.CellData = TypeName;
                    break;
            }
        }

        public override void GetUsedTypeNames(List<string> typeNames)
        {
            if (!typeNames.Contains(TypeName))
            {
                typeNames.Add(TypeName);
            }
        }

        public override void ApplyFilter(string filterText, List<Type> filterItemsType, bool showSystemData, ConfigurationView configurationView)
        {
            Visible = false;

            if (!Equals(configurationView, ConfigurationView))
            {
                return;
            }

            // The match ignores case and tries both name and type name, so filter "temp" matches a
            // type description containing "Temperature".
            if (string.IsNullOrEmpty(filterText) || Name.ToLower().Contains(filterText.ToLower()) || TypeName.ToLower().Contains(filterText.ToLower()))
            {
                // An empty type list allows every item; otherwise the item's exact runtime type
                // must be in the list.
                Visible = filterItemsType.Count <= 0 || filterItemsType.Contains(FieldbusMappableItem.GetType());
            }

        }


        public override void UpdateCheckState()
        {
            // A leaf always has a defined check state so nothing to do here.
        }

        protected override void InitializeChildren(ConfigurationView view)
        {
            // Nothing to do here. The base class constructor already initialized the item with no children.
        }
    }
}
