/*
 * Designer menus for managing the scheduler's Views collection. The add context offers five fixed
 * view types and inserts a new instance, with a generated unique name, inside one editing scope.
 * The existing-views base lists the current Views entries by position, and each item's command
 * captures that position. The remove and select contexts act on the captured position. Because
 * positions shift when the collection changes, the menu is rebuilt through UpdateMenuItems, both
 * from the model handler's callback and right after a removal.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    class AddViewActionListPropertyLineContext : ViewActionListPropertyLineContextBase {
        public AddViewActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) {
        }
        /// <summary>
        /// Clearing SelectedItem leaves no menu entry preselected.
        /// </summary>
        protected override void InitializeItems() {
            Items = CreateMenuItems();
            SelectedItem = null;
        }
        /// <summary>
        /// These instances only serve as type templates and captions; AddViewCore receives a fresh
        /// instance of the same type.
        /// </summary>
        protected override IEnumerable<MenuItemInfo> CreateMenuItems() {
            return new System.Collections.ObjectModel.ObservableCollection<MenuItemInfo> {
                  CreateMenuItemInfo(new DayView()),
                  CreateMenuItemInfo(new WorkWeekView()),
                  CreateMenuItemInfo(new WeekView()),
                  CreateMenuItemInfo(new MonthView()),
                  CreateMenuItemInfo(new TimelineView())
            };
        }
        /// <summary>
        /// Each item holds a template view instance; a new view of the same type is added to the
        /// collection each time the item runs.
        /// </summary>
        private MenuItemInfo CreateMenuItemInfo(ViewBase view) {
            // The caption comes from the view's type name with an empty instance name.
            return new MenuItemInfo() {
                Command = new DevExpress.Mvvm.DelegateCommand(() => AddViewCore((ViewBase)System.Activator.CreateInstance(view.GetType()))),
                Caption = CreateViewName(view.GetType().Name, string.Empty)
            };
        }
        /// <summary>
        /// Adding, clearing and naming all happen inside one "Add view" editing scope that is
        /// committed by Complete.
        /// </summary>
        private void AddViewCore(ViewBase view) {
            IModelItem modelItem = Context.ModelItem;
            using (IModelEditingScope scope = modelItem.BeginEdit("Add view")) {
                var modelView = modelItem.Properties["Views"].Collection.Add(view);
                // Clears every property on the new model item so it carries no locally set values.
                // The name is set afterwards, so the clearing does not wipe it.
                foreach (IModelProperty property in modelView.Properties)
                    property.ClearValue();
                modelView.Properties["Name"].SetValue(CreateUniqueName(modelView));
                scope.Complete();
            }
        }
        /// <summary>
        /// Collects every model item of the same type under the root and returns the first free
        /// prefix plus number. For example, with dayView1 and dayView2 present the result is
        /// dayView3; with only dayView2 present it is dayView1. Only items of the same type are
        /// checked, and without a ModelService the name is empty.
        /// </summary>
        private string CreateUniqueName(IModelItem imodelItem) {
            var modelItem = imodelItem.ToModelItem();
            var modelService = modelItem.Context.Services.GetService<Microsoft.Windows.Design.Services.ModelService>();
            if (modelService == null) return string.Empty;
            var type = modelItem.ItemType;
            var collection = new List<Microsoft.Windows.Design.Model.ModelItem>(modelService.Find(modelItem.Root, type));
            string prefix = GetNamePrefix(type.Name);
            int count = 0;
            string name = string.Empty;
            do {
                name = string.Format("{0}{1}", prefix, ++count);
            } while (collection.Exists((existItem) => existItem.Name == name));
            return name;
        }
        /// <summary>
        /// Adding 32 to the first character turns an ASCII capital into its lowercase form, so
        /// "DayView" becomes "dayView".
        /// </summary>
        string GetNamePrefix(string typeName) {
            return string.Format("{0}{1}", (char)(typeName[0] + 32), typeName.Substring(1));
        }
        /// <summary>
        /// Picking an entry does nothing here; each item acts through its own Command.
        /// </summary>
        protected override void OnSelectedItemExecute(MenuItemInfo param) { }
    }
    /// <summary>
    /// Base for menus that list the views already in the Views collection and act on one of them by
    /// position.
    /// </summary>
    abstract class ExistingViewsActionListPropertyLineContextBase : ViewActionListPropertyLineContextBase {
        readonly ActionListPropertyLineModelHandler handler;
        protected ExistingViewsActionListPropertyLineContextBase(FrameworkElementSmartTagPropertiesViewModel context) : base(context) {
            // The handler is given UpdateMenuItems as its callback, so it can rebuild the item
            // list.
            handler = new ActionListPropertyLineModelHandler(context, () => UpdateMenuItems());
        }
        protected override void InitializeItems() {
            UpdateMenuItems();
            SelectedItem = null;
        }
        /// <summary>
        /// Items are numbered in enumeration order, which is the position later used by RemoveAt
        /// and by the collection indexer.
        /// </summary>
        protected override IEnumerable<MenuItemInfo> CreateMenuItems() {
            var modelCollection = (IModelItemCollection)Context.ModelItem.Properties["Views"].Collection;
            var result = new System.Collections.ObjectModel.ObservableCollection<MenuItemInfo>();
            int index = 0;
            foreach (IModelItem item in modelCollection) {
                string caption = CreateViewName(item.ItemType.Name, item.Name);
                result.Add(CreateMenuItemInfo(index, caption));
                index++;
            }
            return result;
        }
        /// <summary>
        /// The lambda captures index, so it points at whatever view holds that position when the
        /// command runs.
        /// </summary>
        private MenuItemInfo CreateMenuItemInfo(int index, string caption) {
            return new MenuItemInfo() {
                Command = new DevExpress.Mvvm.DelegateCommand(() => ActionViewCore(index)),
                Caption = caption
            };
        }
        protected void UpdateMenuItems() {
            Items = CreateMenuItems();
        }
        protected abstract void ActionViewCore(int index);
    }
    class RemoveViewActionListPropertyLineContext : ExistingViewsActionListPropertyLineContextBase {
        public RemoveViewActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) { }
        /// <summary>
        /// Items are rebuilt after removal because later views move down by one. For example,
        /// removing position 1 of three views puts the former position 2 at 1.
        /// </summary>
        protected override void ActionViewCore(int index) {
            IModelItem modelItem = Context.ModelItem;
            using (IModelEditingScope scope = modelItem.BeginEdit("Remove view")) {
                modelItem.Properties["Views"].Collection.RemoveAt(index);
                scope.Complete();
            }
            UpdateMenuItems();
        }
        protected override void OnSelectedItemExecute(MenuItemInfo param) { }
    }
    class SelectViewActionListPropertyLineContext : ExistingViewsActionListPropertyLineContextBase {
        public SelectViewActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) { }
        /// <summary>
        /// If the parent's current value is a SchedulerControl, its ActiveViewIndex is switched to
        /// this view; the designer selection moves to the view in either case.
        /// </summary>
        protected override void ActionViewCore(int index) {
            IModelItem viewItem = Context.ModelItem.Properties["Views"].Collection[index];
            SchedulerControl schedulerControl = viewItem.Parent.GetCurrentValue() as SchedulerControl;
            if (schedulerControl != null) {
                schedulerControl.ActiveViewIndex = index;
            }
            SchedulerSelectionOperations.Select(viewItem);
        }
        protected override void OnSelectedItemExecute(MenuItemInfo param) { }
    }
}
