/*
 * Action that opens the mappings window and, if the user confirms, writes the chosen field names
 * into the owner item's mappings object inside one editing scope. With no existing mappings, it
 * sets each mapping that has a matching property and a field name. Otherwise it sets those
 * mappings, removes each name it sets from the existing list, and clears the names left over. The
 * shared context carries the model of chosen mappings and the existing mappings between the window
 * and this command.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Editors;
using DevExpress.DataAccess.Native.Native.Web;
using DevExpress.DataAccess.UI;
using DevExpress.DataAccess.UI.Editors;
using DevExpress.DataAccess.UI.Native;
using DevExpress.DataAccess.UI.Wizard;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using System.Collections.Generic;
using DevExpress.Xpf.Core.Design.DataAccess.UI;
using DevExpress.Utils;

namespace DevExpress.Xpf.Scheduling.Design {
    class ItemsSourceMappingActionCommand : ItemsSourceActionCommandBase {
        readonly ItemsSourceMappingsContextBase context;

        public ItemsSourceMappingActionCommand(string commandText, ModelItem ownerDataSourceItem, ItemsSourceMetadataProvider metadataProvider, ItemsSourceMappingsContextBase context)
            : base(commandText, ownerDataSourceItem, metadataProvider) {
            Guard.ArgumentNotNull(context, "context");
            this.context = context;
        }

        protected override void ExecuteCore() {
            bool? dataContinue = ItemsSourceMappingsWindow.Show(OwnerDataSourceItem.Context.Services, context);
            // A null or false result cancels with no model change.
            if (!dataContinue.HasValue || !dataContinue.Value)
                return;

            var mappingsProperty = MetadataProvider.GetItemsSourceMappingProperty(OwnerDataSourceItem);
            // If the owner item has no mappings property, nothing is edited.
            if (mappingsProperty == null)
                return;
            // All changes go through one edit scope; Complete commits them together, and leaving
            // the block without Complete, such as on an exception, reverts them.
            using (ModelEditingScope editScope = OwnerDataSourceItem.BeginEdit()) {
                var mappingsModelItem = GetMappingsModelItem(mappingsProperty);
                if (!context.HasExistingMappings)
                    CreateMappings(mappingsModelItem);
                else {
                    // Order matters: ChangeMappings removes each name it sets from
                    // ExistingMappings, so ClearMappings clears only names that were mapped before
                    // and not set again. Example: with existing {Start, End, Subject} and a new
                    // selection that sets Start and End, only Subject is cleared.
                    ChangeMappings(mappingsModelItem);
                    ClearMappings(mappingsModelItem, context.ExistingMappings.GetMappingNames());
                }
                editScope.Complete();
            }
        }
        ModelItem GetMappingsModelItem(ModelProperty mappingsProperty) {
            // A mappings object that is already assigned is edited in place.
            if (mappingsProperty.IsSet)
                return mappingsProperty.Value;

            // A new mappings object from the context is assigned, then its child properties are
            // cleared so that only the mappings set afterwards count as set.
            var modelMappings = context.CreateModelMappings();
            var mappingsModelItem = mappingsProperty.SetValue(modelMappings);
            foreach(var childProperty in mappingsModelItem.Properties)
                childProperty.ClearValue();
            return mappingsModelItem;
        }
        void ChangeMappings(ModelItem mappingsModelItem) {
            var existingMappings = context.ExistingMappings;
            foreach (var mappingInfo in context.Model.Mappings.GetMappingEnumerable()) {
                if (TrySetMappingProperty(mappingsModelItem, mappingInfo))
                    existingMappings.Remove(mappingInfo.MappingName);
            }
        }
        bool TrySetMappingProperty(ModelItem mappingsModelItem, MappingInfo mappingInfo) {
            string mappingName = mappingInfo.MappingName;
            // A mapping whose name is not a property of the mappings object is skipped and
            // reported as not set.
            ModelProperty mappingsModelProperty = mappingsModelItem.Properties[mappingName];
            if (mappingsModelProperty == null)
                return false;
            string fieldName = mappingInfo.Field.FieldName;
            // An empty field name counts as unmapped, so in ChangeMappings the name stays in the
            // existing list and is cleared afterwards.
            if (string.IsNullOrEmpty(fieldName))
                return false;
            var mappingModelItem = mappingsModelProperty.SetValue(fieldName);
            return mappingModelItem != null;
        }
        void CreateMappings(ModelItem mappingsModelItem) {
            foreach(var mappingInfo in context.Model.Mappings.GetMappingEnumerable())
                TrySetMappingProperty(mappingsModelItem, mappingInfo);
        }
        void ClearMappings(ModelItem mappingsModelItem, IEnumerable<string> existingMappingNames) {
            foreach (var mappingName in existingMappingNames)
                mappingsModelItem.Properties[mappingName].ClearValue();
        }
    }
}
