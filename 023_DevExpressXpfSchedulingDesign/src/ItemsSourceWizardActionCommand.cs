/*
 * Action that runs the items-source wizard for the owner item and, when the wizard returns true,
 * clears the item's mappings property. A null or false result leaves the item unchanged.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Editors;
using DevExpress.DataAccess.Native.Native.Web;
using DevExpress.DataAccess.UI;
using DevExpress.DataAccess.UI.Editors;
using DevExpress.DataAccess.UI.Native;
using DevExpress.DataAccess.UI.Wizard;
using DevExpress.Utils;
using DevExpress.Xpf.Core.Design.DataAccess.UI;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    class ItemsSourceWizardActionCommand : ItemsSourceActionCommandBase {
        public ItemsSourceWizardActionCommand(string commandText, ModelItem ownerDataSourceItem, ItemsSourceMetadataProvider metadataProvider)
            : base(commandText, ownerDataSourceItem, metadataProvider) { }

        protected override void ExecuteCore() {
            bool? ok = ItemsSourceWizard.Run(OwnerDataSourceItem, MetadataProvider);
            if (ok.HasValue && ok.Value)
                ClearMappings();
        }
        void ClearMappings() {
            // Clearing after a confirmed wizard run means mappings set before the run do not
            // remain on the item; if the owner has no such property, nothing happens.
            ModelProperty dataMappingProperty = MetadataProvider.GetItemsSourceMappingProperty(OwnerDataSourceItem);
            if (dataMappingProperty != null)
                dataMappingProperty.ClearValue();
        }
    }
}
