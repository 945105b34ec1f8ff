/*
 * Base class for smart-tag actions that work on one designer model item; it holds the menu
 * caption, the owner item and the metadata provider that names the item's source and mapping
 * properties. Execute hands off to the subclass's ExecuteCore. The constructor rejects an empty
 * caption or a null item or provider, so these values are fixed for the command's lifetime.
 */
using DevExpress.Utils;
using Microsoft.Windows.Design.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    abstract class ItemsSourceActionCommandBase {
        readonly string commandText;
        readonly ModelItem ownerDataSourceItem;
        readonly ItemsSourceMetadataProvider metadataProvider;

        protected ItemsSourceActionCommandBase(string commandText, ModelItem ownerDataSourceItem, ItemsSourceMetadataProvider metadataProvider) {
            Guard.ArgumentIsNotNullOrEmpty(commandText, "commandText");
            Guard.ArgumentNotNull(ownerDataSourceItem, "ownerDataSourceItem");
            Guard.ArgumentNotNull(metadataProvider, "metadataProvider");

            this.ownerDataSourceItem = ownerDataSourceItem;
            this.metadataProvider = metadataProvider;
            this.commandText = commandText;
        }

        public string CommandText { get { return commandText; } }
        public ModelItem OwnerDataSourceItem { get { return ownerDataSourceItem; } }
        public ItemsSourceMetadataProvider MetadataProvider { get { return metadataProvider; } }

        public void Execute() {
            if (OwnerDataSourceItem != null && MetadataProvider != null)
                ExecuteCore();
        }
        protected abstract void ExecuteCore();
    }
}
