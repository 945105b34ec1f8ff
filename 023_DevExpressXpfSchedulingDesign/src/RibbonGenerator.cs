/*
 * Builds a ribbon for a scheduler inside a designer model tree, working on model items rather than
 * live controls. Generate clears the scheduler's CommandBarStyle and makes sure the root content
 * is a DockPanel. It then finds or adds a RibbonControl in that panel, binds the ribbon to the
 * scheduler by element name, and fills a default category with a Home page and an appointment
 * category with an Appointment page. Every category, page, group and item is fetched through
 * EnsureCollectionItem, which looks for a match by type and optional name before creating
 * anything. Running Generate again therefore reuses what it finds instead of adding duplicates.
 * Styles are set as dynamic resources keyed by scheduler command bar theme keys.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Scheduling.Themes;

namespace DevExpress.Xpf.Scheduling.Design
{
	public class RibbonGenerator
	{
		/// <summary>
		/// Identifier of FrameworkElement's Name property. It is used both to name newly created
		/// items and to give the scheduler a name when it has none.
		/// </summary>
		static readonly DevExpress.Mvvm.UI.Native.ViewGenerator.Model.DXPropertyIdentifier XNamePropertyId = new DevExpress.Mvvm.UI.Native.ViewGenerator.Model.DXPropertyIdentifier(typeof(FrameworkElement), "Name");
		/// <summary>
		/// The argument is cast directly, so anything that is not an IModelItem throws
		/// InvalidCastException here.
		/// </summary>
		public RibbonGenerator(object modelItem)
		{
			Scheduler = (IModelItem)modelItem;
		}
		IModelItem Scheduler { get; set; }
		public void Generate()
		{
			this.Scheduler.Properties["CommandBarStyle"].ClearValue();
			// The steps run in a fixed order: the dock panel must exist before the ribbon is
			// looked up among its Children, and the ribbon must exist before its categories are
			// filled.
			IModelItem root = Scheduler.Root;
			IModelItem dockPanel = EnsureRootDockPanel(root);
			IModelItem ribbon = EnsureRibbon(dockPanel, Scheduler);
			SetupDefaultCategory(ribbon);
			SetupAppointmentCategory(ribbon);
		}
		/// <summary>
		/// Returns the root's Content unchanged when it is a DockPanel or a subclass. Otherwise it
		/// creates a new DockPanel, puts it in place of the old content, and moves that content
		/// into the panel's Children.
		/// </summary>
		IModelItem EnsureRootDockPanel(IModelItem root)
		{
			IModelProperty contentProperty = root.Properties["Content"];
			IModelItem content = contentProperty.Value;
			if(typeof(DockPanel).IsAssignableFrom(content.ItemType))
				return content;
			IModelItem dockPanel = root.Context.CreateItem(typeof(DockPanel));
			// Clearing Content first detaches the previous content from the root, so it can then
			// be added as the new panel's child.
			contentProperty.SetValue(null);
			contentProperty.SetValue(dockPanel);
			dockPanel.Properties["Children"].Collection.Add(content);
			return dockPanel;
		}
		/// <summary>
		/// Reuses the first RibbonControl found among the panel's Children. A new ribbon is docked
		/// to the top, styled with the Root theme key, and inserted at index 0, so it is laid out
		/// before the existing content.
		/// </summary>
		IModelItem EnsureRibbon(IModelItem dockPanel, IModelItem scheduler)
		{
			IModelItemCollection collection = dockPanel.Properties["Children"].Collection;
			IModelItem ribbon = collection.FirstOrDefault(item => typeof(RibbonControl).IsAssignableFrom(item.ItemType));
			if(ribbon == null)
			{
				ribbon = dockPanel.Context.CreateItem(typeof(RibbonControl));
				ribbon.Properties[new DXPropertyIdentifier(typeof(DockPanel), "Dock")].SetValue(Dock.Top);
				ribbon.Properties["Style"].SetValue(new DynamicResourceExtension(new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.Root }));
				collection.Insert(0, ribbon);
			}
			// A scheduler without a name is named "scheduler" so the binding has an ElementName to
			// target. An existing name is kept, which is why the name is read back from
			// ComputedValue on the next line.
			scheduler.Properties[XNamePropertyId].SetValueIfNotSet("scheduler");
			string schedulerName = scheduler.Properties["Name"].ComputedValue.ToString();
			// The binding is set on every run, even for a reused ribbon, so it always follows the
			// scheduler's current name.
			ribbon.Properties[new DXPropertyIdentifier(typeof(SchedulerControl), "Scheduler")].SetValue(new System.Windows.Data.Binding() { ElementName = schedulerName });
			return ribbon;
		}
		/// <summary>
		/// The null name means any RibbonDefaultPageCategory counts as a match. When a new category
		/// is created, index 0 places it before all other categories, and the Home page is likewise
		/// placed first within it.
		/// </summary>
		void SetupDefaultCategory(IModelItem ribbon)
		{
			IModelItem categories = EnsureCollectionItem(ribbon, "Categories", typeof(RibbonDefaultPageCategory), null, itemStyleKey: new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.RootCategory }, itemInsertionIndex: 0);
			IModelItem homePage = EnsureCollectionItem(categories, "Pages", typeof(RibbonPage), itemName: "Pages_Home", itemStyleKey: new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.Page }, itemInsertionIndex: 0);
			SetupHomePageGroupsAndItems(homePage);
		}
		/// <summary>
		/// This category is matched by type and the name "Categories_Appointment". When missing, it
		/// is appended after the existing categories, while its page goes to index 0 of its own
		/// Pages.
		/// </summary>
		void SetupAppointmentCategory(IModelItem ribbon)
		{
			IModelItem categories = EnsureCollectionItem(ribbon, "Categories", typeof(RibbonPageCategory), itemName: "Categories_Appointment", itemStyleKey: new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentCategory }, itemInsertionIndex: -1);
			IModelItem aptPage = EnsureCollectionItem(categories, "Pages", typeof(RibbonPage), itemName: "Pages_Appointment", itemStyleKey: new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AptPage }, itemInsertionIndex: 0);
			SetupAppointmentPageGroupsAndItems(aptPage);
		}
		/// <summary>
		/// Each group and item is appended at the end of its collection in the order written here.
		/// On a later run, matches with the same type and name are left where they are and only
		/// missing ones are appended, so a ribbon that was edited by hand can end up in a different
		/// order.
		/// </summary>
		void SetupHomePageGroupsAndItems(IModelItem homePage)
		{
			IModelItem group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_Appointment", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Appointment_NewAppointment", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.NewAppointment }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Appointment_NewRecurringAppointment", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.NewRecurringAppointment }, -1);
			group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_Navigate", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.NavigationGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Navigate_Backward", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.Backward }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Navigate_Forward", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.Forward }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Navigate_GotoToday", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.GotoToday }, -1);
			group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_Arrange", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.ArrangeGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarLinkContainerItem), "Items_Home_Arrange_Views", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.ArrangeGroup_Views }, -1);
			// The group-by options are BarCheckItem entries, while most other entries are
			// BarButtonItem or BarSubItem, so the type passed here affects matching as well as
			// creation.
			var arrGroupNodeGroupBy = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_GroupBy", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.GroupByGroup }, -1);
			EnsureCollectionItem(arrGroupNodeGroupBy, "Items", typeof(BarCheckItem), "Items_Home_GroupBy_GroupByNone", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.GroupByNone }, -1);
			EnsureCollectionItem(arrGroupNodeGroupBy, "Items", typeof(BarCheckItem), "Items_Home_GroupBy_GroupByDate", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.GroupByDate }, -1);
			EnsureCollectionItem(arrGroupNodeGroupBy, "Items", typeof(BarCheckItem), "Items_Home_GroupBy_GroupByResource", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.GroupByResource }, -1);
			group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_TimeScale", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.TimeScaleGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Home_TimeScale_SwitchTimeScale", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.SwitchTimeScale }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarEditItem), "Items_Home_TimeScale_IntervalCount", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.TimeScaleIntervalCount }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Home_TimeScale_TimeScaleCaptions", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.TimeScaleCaptionsItem }, -1);
			group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_Layout", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.LayoutGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarCheckItem), "Items_Home_Layout_ShowWorkTimeOnly", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.ShowWorkTimeOnly }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Home_Layout_SwitchSnapToCells", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.SwitchSnapToCells }, -1);
			group = EnsureCollectionItem(homePage, "Groups", typeof(RibbonPageGroup), "Groups_Home_Window", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.WindowGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Home_Window_ShowRemindersWindow", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.RemindersWindow }, -1);
		}
		/// <summary>
		/// Fills the Appointment page with an actions group and an options group, following the
		/// same find-or-append rule as the Home page.
		/// </summary>
		void SetupAppointmentPageGroupsAndItems(IModelItem aptPage)
		{
			IModelItem group = EnsureCollectionItem(aptPage, "Groups", typeof(RibbonPageGroup), "Groups_Appointment_Actions", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentActionsGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Appointment_Actions_Open", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentActionsOpen }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarButtonItem), "Items_Appointment_Actions_Delete", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentActionsDelete }, -1);
			group = EnsureCollectionItem(aptPage, "Groups", typeof(RibbonPageGroup), "Groups_Appointment_Options", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentOptionsGroup }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Appointment_Options_ShowTimeAs", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentOptionsGroup_ShowTimeAs }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Appointment_Options_LabelAs", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentOptionsGroup_LabelAs }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarSubItem), "Items_Appointment_Options_Reminder", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentOptionsGroup_Reminder }, -1);
			EnsureCollectionItem(group, "Items", typeof(BarCheckItem), "Items_Appointment_Options_Recurrence", new SchedulerCommandBarThemeKeyExtension() { ResourceKey = SchedulerCommandBarThemeKeys.AppointmentOptionsGroup_Recurrence }, -1);
		}
		/// <summary>
		/// Returns the first item in parent's collection property that matches; only when none
		/// matches does it create one. A found item is returned untouched, keeping its name, style
		/// and position. For example, asking for "Pages_Home" when Pages holds only an unnamed
		/// RibbonPage finds no match, so a second page is created and inserted.
		/// </summary>
		IModelItem EnsureCollectionItem(IModelItem parent, string parentProperty, Type itemType, string itemName, DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionGeneric itemStyleKey = null, int itemInsertionIndex = -1)
		{
			IModelItemCollection collection = parent.Properties[parentProperty].Collection;
			IModelItem item = collection.FirstOrDefault(i => {
				// The type test uses IsAssignableFrom, so an item of a derived type also matches.
				if(!itemType.IsAssignableFrom(i.ItemType))
					return false;
				// A null itemName skips the name test, so the first item of a fitting type is
				// taken whatever its name is.
				if(itemName != null && i.Name != itemName)
					return false;
				return true;
			});
			if(item == null)
			{
				item = parent.Context.CreateItem(itemType);
				// The name and the Style are set only on newly created items, never on found ones.
				if(itemName != null)
					item.Properties[XNamePropertyId].SetValue(itemName);
				if(itemStyleKey != null)
					item.Properties["Style"].SetValue(new DynamicResourceExtension(itemStyleKey));
				// -1 means append to the end; any other value is passed straight to Insert as the
				// position.
				if(itemInsertionIndex == -1)
					collection.Add(item);
				else
					collection.Insert(itemInsertionIndex, item);
			}
			return item;
		}
	}
}
