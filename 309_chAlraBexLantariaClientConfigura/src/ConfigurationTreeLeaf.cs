/*
 * Represents one mappable item as a leaf of the configuration tree, paired with a selection flag
 * that the leaf registers in the root's shared list when it is built. The check box, the name and
 * type cells and the filter all read from that item. Toggling the check box writes straight to the
 * same flag object that the root later reads when it collects the selected points.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public class ConfigurationTreeLeaf : ConfigurationTreeNode
    {
        #region - Construction -

        /// <summary>
        /// KeyValuePair is a struct, so the root's list holds a copy of this pair, but both copies
        /// point at the same MappableItemSelectionStatus object. That shared object is why a change
        /// made through CheckState is seen by the root.
        /// </summary>
        private readonly KeyValuePair<ICommunicationInterfaceMappableItem, MappableItemSelectionStatus> _selectionStatus;

        public ICommunicationInterfaceMappableItem FieldbusMappableItem
        {
            get
            {
                return _selectionStatus.Key;
            }
        }

        public override CheckState CheckState
        {
            get
            {
                // Only Checked or Unchecked comes back, so a leaf never reports Indeterminate to
                // its parent's count.
                return _selectionStatus.Value.Status ? CheckState.Checked : CheckState.Unchecked ;
            }
            set
            {
                // Any value other than Checked clears the flag, including Indeterminate when it is
                // passed down by CheckAll.
                _selectionStatus.Value.Status = value == CheckState.Checked;
            }
        }

        public override string Name
        {
            get
            {
                return FieldbusMappableItem.Name;
            }
        }

        public override string TypeName
        {
            get
            {
                return FieldbusMappableItem.TypeDescription;
            }
        }

        public ConfigurationTreeLeaf(ConfigurationTreeRootNode root, IConfigurationNode node, ICommunicationInterfaceMappableItem mappableItem,
                                     ConfigurationView configurationView)
            : base(root, node, configurationView)
        {
            // Each leaf starts unselected.
            _selectionStatus = new KeyValuePair<ICommunicationInterfaceMappableItem, MappableItemSelectionStatus>(mappableItem,
                new MappableItemSelectionStatus { Status = false });
            // Registration happens in the constructor, so every constructed leaf is seen by
            // GetSelectedPoints even if it is never added under a parent.
            Root.AllDataEntities.Add(_selectionStatus);
        }

        #endregion - Construction -

        #region - ConfigurationTreeNode Implementation -

        public override void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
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
                        info.CellData = TypeName;
                        break;
                    }
            }
        }


        public override void GetUsedTypeNames(List<string> typeNames)
        {
            // Keeps the shared list free of duplicates across all leaves, in first-seen order.
            if (!typeNames.Contains(TypeName))
            {
                typeNames.Add(TypeName);
            }
        }


        public override void ApplyFilter(string filterText, List<Type> filterItemsType, bool showSystemData, ConfigurationView configurationView)
        {
            // The leaf starts hidden and becomes visible only when the view matches and both the
            // text test and the type test pass.
            Visible = false;

            if (!object.Equals(configurationView, ConfigurationView))
                return;

            // Text matches case-insensitively against either the name or the type description; for
            // example, the filter "sp" matches a name "Speed". The type list is compared with the
            // item's exact runtime type, so a derived type is not matched by its base type.
            if (String.IsNullOrEmpty(filterText) ||
                Name.ToLower().Contains(filterText.ToLower()) ||
                TypeName.ToLower().Contains(filterText.ToLower()))
            {
                //Only display the item if it is one of the desired item. If no filter type is provided everything is desired.
                Visible = filterItemsType.Count <= 0 || filterItemsType.Contains(FieldbusMappableItem.GetType());
            }
        }


        /// <summary>
        /// Left empty because the leaf's state comes from its flag. The base logic would find no
        /// visible children here and would set Indeterminate.
        /// </summary>
        public override void UpdateCheckState()
        {
        }

        #endregion - ConfigurationTreeNode implementation -
    }
}
