/*
 * Builds the action list for a scheduler smart-tag property line: up to four menu entries, for
 * appointments, labels, statuses and resources, each wrapping a command that a subclass may create
 * or decline. Initialization reads the property line's model item and asks each factory in that
 * fixed order. An entry is added only for a non-null command, so the menu keeps the factories'
 * order. Clicking an entry runs the command's Execute, and selecting an entry does nothing.
 */
using System.Collections.ObjectModel;
using DevExpress.Mvvm;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using Microsoft.Windows.Design.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    abstract class ItemsSourceActionListPropertyLineContextBase : ActionListPropertyLineContext {
        /// <summary>
        /// Commands made by the latest CreateMenuItems call; each rebuild replaces them, with null
        /// when a factory declines.
        /// </summary>
        ItemsSourceActionCommandBase appointmentsCommand;
        ItemsSourceActionCommandBase labelsCommand;
        ItemsSourceActionCommandBase statusesCommand;
        ItemsSourceActionCommandBase resourcesCommand;

        protected ItemsSourceActionListPropertyLineContextBase(IPropertyLineContext context) : base(context) { }

        /// <summary>
        /// Factories return null to leave the matching entry out of the menu.
        /// </summary>
        protected abstract ItemsSourceActionCommandBase TryCreateAppointmentsCommand(ModelItem dataItem);
        protected abstract ItemsSourceActionCommandBase TryCreateLabelsCommand(ModelItem dataItem);
        protected abstract ItemsSourceActionCommandBase TryCreateStatusesCommand(ModelItem dataItem);
        protected abstract ItemsSourceActionCommandBase TryCreateResourcesCommand(ModelItem dataItem);

        ModelItem TryGetOwnerDataSourceItem() {
            if (Context == null)
                return null;
            // Converts the property line's model item to the designer ModelItem that the commands
            // edit.
            return XpfModelItem.ToModelItem(Context.ModelItem);
        }
        protected override void InitializeItems() {
            Items = CreateMenuItems();
            // Rebuilding replaces the whole collection and resets the selection.
            SelectedItem = null;
        }
        protected ObservableCollection<MenuItemInfo> CreateMenuItems() {
            ObservableCollection<MenuItemInfo> itemsCollection = new ObservableCollection<MenuItemInfo>();
            ModelItem dataItem = TryGetOwnerDataSourceItem();
            // With no model item, an empty menu is returned and the command fields keep their
            // earlier values.
            if (dataItem == null)
                return itemsCollection;
            appointmentsCommand = TryCreateAppointmentsCommand(dataItem);
            if (appointmentsCommand != null)
                itemsCollection.Add(CreateMenuItem(appointmentsCommand));
            labelsCommand = TryCreateLabelsCommand(dataItem);
            if (labelsCommand != null)
                itemsCollection.Add(CreateMenuItem(labelsCommand));
            statusesCommand = TryCreateStatusesCommand(dataItem);
            if (statusesCommand != null)
                itemsCollection.Add(CreateMenuItem(statusesCommand));
            resourcesCommand = TryCreateResourcesCommand(dataItem);
            if (resourcesCommand != null)
                itemsCollection.Add(CreateMenuItem(resourcesCommand));

            return itemsCollection;
        }
        /// <summary>
        /// The delegate captures this command instance, so the entry still runs it after the fields
        /// are replaced.
        /// </summary>
        MenuItemInfo CreateMenuItem(ItemsSourceActionCommandBase command) {
            return new MenuItemInfo() {
                Command = new DelegateCommand(() => command.Execute()),
                Caption = command.CommandText,
            };
        }
        /// <summary>
        /// The selection callbacks are empty, so entries act only through their Command.
        /// </summary>
        protected override void OnSelectedItemExecute(MenuItemInfo param) { }
        protected override void OnSetSelectedItemExecute(MenuItemInfo param) { }
        protected abstract void UpdateMenuItems();
    }
}
