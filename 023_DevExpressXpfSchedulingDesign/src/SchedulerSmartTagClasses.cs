/*
 * Builds design-time smart tag lines for a scheduler control and its month, week and work-week
 * views. Each provider fills a list of factory lambdas, and each lambda creates one line view
 * model for a named dependency property, enum, flag set, mask-checked text, action or separator.
 * The view providers extend the list their base returns, while the scheduler provider starts an
 * empty one. A flag converter folds the work-days text into group names and unfolds them again
 * when flags are marked as selected. A command provider moves from a view back to its parent
 * scheduler and restores the parent's active view index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Xpf.Core.Design;
using DevExpress.Design.SmartTags;
using DevExpress.XtraScheduler;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Core.Design.SmartTags;

namespace DevExpress.Xpf.Scheduling.Design {
	/// <summary>
	/// Names are read from the WeekDays enum, so each day or group is found by substring search in
	/// the text the base class produces.
	/// </summary>
	internal class WorkDaysViewModelCollectionConverter : FlagEnumViewModelCollectionConverter {
		static string Sunday = DevExpress.XtraScheduler.WeekDays.Sunday.ToString();
		static string Monday = DevExpress.XtraScheduler.WeekDays.Monday.ToString();
		static string Tuesday = DevExpress.XtraScheduler.WeekDays.Tuesday.ToString();
		static string Wednesday = DevExpress.XtraScheduler.WeekDays.Wednesday.ToString();
		static string Thursday = DevExpress.XtraScheduler.WeekDays.Thursday.ToString();
		static string Friday = DevExpress.XtraScheduler.WeekDays.Friday.ToString();
		static string Saturday = DevExpress.XtraScheduler.WeekDays.Saturday.ToString();
		static string EveryDay = DevExpress.XtraScheduler.WeekDays.EveryDay.ToString();
		static string WorkDays = DevExpress.XtraScheduler.WeekDays.WorkDays.ToString();
		static string WeekendDays = DevExpress.XtraScheduler.WeekDays.WeekendDays.ToString();
		/// <summary>
		/// Folds full groups into their group names. Example, with delimiter D: Monday to Friday
		/// plus Saturday gives "WorkDays" D "Saturday", and all seven days give "EveryDay".
		/// </summary>
		public override string ConvertValuesToString(IEnumerable values) {
			string propertyValueText = base.ConvertValuesToString(values);
			bool containsSunday = propertyValueText.Contains(Sunday);
			bool containsMonday = propertyValueText.Contains(Monday);
			bool containsTuesday = propertyValueText.Contains(Tuesday);
			bool containsWednesday = propertyValueText.Contains(Wednesday);
			bool containsThursday = propertyValueText.Contains(Thursday);
			bool containsFriday = propertyValueText.Contains(Friday);
			bool containsSaturday = propertyValueText.Contains(Saturday);
			// All five weekdays are present, so the result is WorkDays with Sunday placed before
			// it or Saturday after it, or EveryDay when both weekend days are present.
			if (containsMonday && containsTuesday && containsWednesday && containsThursday && containsFriday) {
				if (containsSunday && containsSaturday) return EveryDay;
				if (containsSunday) return Sunday + Delimeter + WorkDays;
				if (containsSaturday) return WorkDays + Delimeter + Saturday;
				return WorkDays;
			}
			// Both weekend days are present but not the full working week. With no weekday, the
			// result is just WeekendDays. Otherwise Sunday plus D and D plus Saturday are cut out
			// and WeekendDays is appended, e.g. "Sunday" D "Monday" D "Saturday" becomes "Monday"
			// D "WeekendDays". The cut only matches when those delimiters sit on those sides.
			if (containsSunday && containsSaturday) {
				if (!(containsMonday || containsTuesday || containsWednesday || containsThursday || containsFriday)) return WeekendDays;
				return propertyValueText.Replace(Sunday + Delimeter, string.Empty).Replace(Delimeter + Saturday, string.Empty) + Delimeter + WeekendDays;
			}
			// Other mixes, including an empty selection, keep the base text unchanged.
			return propertyValueText;
		}
		/// <summary>
		/// Only an exact EveryDay selects every flag. Group names are then expanded into single
		/// days, so the base check sees day names. For example, "WorkDays" D "Saturday" turns
		/// Tuesday on.
		/// </summary>
		public override bool ConvertPropertyValueTextToSelected(string propertyValueText, string flagName) {
			if (propertyValueText == EveryDay) return true;
			if (propertyValueText.Contains(WeekendDays)) {
				propertyValueText = propertyValueText.Replace(WeekendDays, Saturday + Delimeter + Sunday);
			}
			if (propertyValueText.Contains(WorkDays)) {
				propertyValueText = propertyValueText.Replace(WorkDays, Monday + Delimeter + Tuesday + Delimeter + Wednesday + Delimeter + Thursday + Delimeter + Friday);
			}
			return base.ConvertPropertyValueTextToSelected(propertyValueText, flagName);
		}
	}
	/// <summary>
	/// Appends week count, resources per page and the resource navigator toggle after the lines the
	/// base provider supplies for MonthView.
	/// </summary>
	internal sealed class MonthViewPropertyLinesProvider : ViewPropertyLinesProviderBase {
		public MonthViewPropertyLinesProvider() : base(typeof(MonthView)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			var lines = base.GetPropertiesImpl(viewModel);
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, MonthView.WeekCountProperty.Name) {
					Mask = new Tuple<string, MaskType>("d", MaskType.Numeric)
				};
			});
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, ViewBase.ResourcesPerPageProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, ViewBase.ShowResourceNavigatorProperty.Name);
			});
			return lines;
		}
	}
	/// <summary>
	/// Smart tag command on a view that returns the designer to the scheduler that owns it.
	/// </summary>
	internal class BackToSchedulerCommandProvider : CommandActionLineProvider {
		public BackToSchedulerCommandProvider(IPropertyLineContext context)
			: base(context) {
		}
		protected override string GetCommandText() {
			// The caption is built from the type name, so renaming SchedulerControl changes the
			// text shown.
			return "Back To " + typeof(SchedulerControl).Name;
		}
		/// <summary>
		/// The parent model item is the scheduler holding this view. The index is set only when the
		/// runtime value is a SchedulerControl, but the parent is selected in every case.
		/// </summary>
		protected override void OnCommandExecute(object param) {
			var parent = Context.ModelItem.Parent;
			var scheduler = parent.GetCurrentValue() as SchedulerControl;
			if (scheduler != null) {
				scheduler.ActiveViewIndex = CreateBackActiveViewIndex(parent);
			}
			SchedulerSelectionOperations.Select(parent);
		}
		/// <summary>
		/// Gives 0 when the property is unset, its value item is null or its current value is null.
		/// A non-int current value makes the cast throw InvalidCastException.
		/// </summary>
		int CreateBackActiveViewIndex(IModelItem schedulerItem) {
			var activeViewIndexProperty = schedulerItem.Properties[SchedulerControl.ActiveViewIndexProperty.Name];
			if (!activeViewIndexProperty.IsSet)
				return 0;
			var activeViewIndexItem = schedulerItem.Properties[SchedulerControl.ActiveViewIndexProperty.Name].Value;
			if (activeViewIndexItem != null) {
				var value = activeViewIndexItem.GetCurrentValue();
				if (value != null)
					return (int)value;
			}
			return 0;
		}
	}
	internal sealed class SchedulerPropertyLinesProvider : PropertyLinesProviderBase {
		/// <summary>
		/// One time span: an optional single digit and dot, hours 00 to 23, minutes and seconds 00
		/// to 59, and an optional three-digit fraction, e.g. "1.08:30:00.000".
		/// </summary>
		static string TimeSpanMask = @"(\d\.)?([0-1]\d|2[0-3])\:([0-5]\d)\:([0-5]\d)(\.\d\d\d)?";
		/// <summary>
		/// Two time spans joined by a hyphen, e.g. "08:00:00-17:00:00". It is internal so the
		/// work-week provider can reuse it for VisibleTime.
		/// </summary>
		internal static Tuple<string, MaskType> TimeSpanRangeMask = new Tuple<string, MaskType>(TimeSpanMask + "-" + TimeSpanMask, MaskType.RegEx);
		public SchedulerPropertyLinesProvider() : base(typeof(SchedulerControl), PropertyTarget.Options) { }
		/// <summary>
		/// Starts from a new list instead of the base result, so the lines below are the only ones
		/// this provider supplies.
		/// </summary>
		protected override DevExpress.Xpf.Core.Design.SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lines = new SmartTagLineViewModelFactoryList();
			lines.Add(() => {
				return new SchedulerActionListPropertyLineViewModel(new AddViewActionListPropertyLineContext(viewModel)) { Text = "Add View" };
			});
			lines.Add(() => {
				return new SchedulerActionListPropertyLineViewModel(new RemoveViewActionListPropertyLineContext(viewModel)) { Text = "Remove View" };
			});
			lines.Add(() => {
				return new SchedulerActionListPropertyLineViewModel(new SelectViewActionListPropertyLineContext(viewModel)) { Text = "Customize View" };
			});
			lines.Add(() => {
				return ActionPropertyLineViewModel.CreateLine(new CustomizeDataSourceActionProvider(viewModel));
			});
			lines.Add(() => {
				return new DevExpress.Xpf.Core.Design.SmartTags.DateTimePropertyLineViewModel(viewModel, SchedulerControl.StartProperty.Name);
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, SchedulerControl.GroupTypeProperty.Name, typeof(DevExpress.XtraScheduler.SchedulerGroupType));
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, SchedulerControl.CommandBarStyleProperty.Name, typeof(CommandBarStyle));
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, SchedulerControl.FirstDayOfWeekProperty.Name, typeof(System.DayOfWeek));
			});
			lines.Add(() => {
				// Work days use the DesignWeekDays flags with the converter above, so the line
				// shows grouped names such as WorkDays.
				return new FlagsEnumPropertyLineViewModel(viewModel, SchedulerControl.WorkDaysProperty.Name, typeof(DesignWeekDays), new WorkDaysViewModelCollectionConverter());
			});
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, SchedulerControl.WorkTimeProperty.Name) { Mask = TimeSpanRangeMask };
			});
			lines.Add(() => {
				// Lets the active view index be picked from the scheduler's Views collection by
				// name instead of typed as a number.
				return new ActiveViewItemListPropertyLineViewModel(viewModel);
			});
			lines.Add(() => {
				return new SeparatorLineViewModel(viewModel);
			});
			lines.Add(() => {
				return ActionPropertyLineViewModel.CreateLine(new GenerateAppointmentWindowActionProvider(viewModel));
			});
			lines.Add(() => {
				return ActionPropertyLineViewModel.CreateLine(new GenerateRecurrenceWindowActionProvider(viewModel));
			});
			lines.Add(() => {
				return ActionPropertyLineViewModel.CreateLine(new GenerateRibbonActionProvider(viewModel));
			});
			lines.Add(() => {
				return new SchedulerActionListPropertyLineViewModel(new CreateContextMenuActionListContext(viewModel)) { Text = "Create Context Menu" };
			});
			return lines;
		}
	}
	/// <summary>
	/// Item list whose entries are the scheduler's views, each carrying its index as an int value.
	/// </summary>
	class ActiveViewItemListPropertyLineViewModel : ItemListPropertyLineViewModel {
		/// <summary>
		/// The handler is created with this instance and kept in a field, but no other shown member
		/// reads it.
		/// </summary>
		readonly ActionListPropertyLineModelHandler handler;
		public ActiveViewItemListPropertyLineViewModel(FrameworkElementSmartTagPropertiesViewModel context) : base(context) {
			Text = SchedulerControl.ActiveViewIndexProperty.Name;
			this.handler = new ActionListPropertyLineModelHandler(this);
			Type = typeof(int);
			// The delegate is stored rather than its result, so the Views collection is read again
			// each time the source is built. CreateInstanceSource runs last, after Text, Type and
			// InstanceSource are set.
			InstanceSource = () => CreateViewsInstanceSource(context.RuntimeSelectedItem);
			CreateInstanceSource();
		}
		/// <summary>
		/// The index grows for every item in Views, including items that are not ViewBase. Each
		/// entry keeps its real position: Views [DayView, other, MonthView] gives indices 0 and 2.
		/// </summary>
		static List<InstanceSourceBase> CreateViewsInstanceSource(IModelItem schedulerModelItem) {
			var viewsModelItem = schedulerModelItem.Properties["Views"].Collection;
			List<InstanceSourceBase> viewInstances = new List<InstanceSourceBase>();
			int index = -1;
			foreach (var viewModelItem in viewsModelItem) {
				index++;
				ViewBase view = viewModelItem.GetCurrentValue() as ViewBase;
				if (view != null) {
					string typeName = CreateViewName(viewModelItem.ItemType.Name, viewModelItem.Name);
					viewInstances.Add(new ViewInstanceSource(typeName, index));
				}
			}
			// When no ViewBase is found, five default view names with indices 0 to 4 are offered
			// in their place.
			if (viewInstances.Count == 0) {
				viewInstances.Add(new ViewInstanceSource(typeof(DayView).Name, 0));
				viewInstances.Add(new ViewInstanceSource(typeof(WorkWeekView).Name, 1));
				viewInstances.Add(new ViewInstanceSource(typeof(WeekView).Name, 2));
				viewInstances.Add(new ViewInstanceSource(typeof(MonthView).Name, 3));
				viewInstances.Add(new ViewInstanceSource(typeof(TimelineView).Name, 4));
			}
			return viewInstances;
		}
		/// <summary>
		/// The x:Name wins when set; otherwise the item type name is shown, so two unnamed views of
		/// one type show the same text.
		/// </summary>
		static string CreateViewName(string typeName, string xName) {
			if (string.IsNullOrEmpty(xName)) return typeName;
			return xName;
		}
		/// <summary>
		/// Raises change notices for Items and SelectedTypeSource so the list and its selection are
		/// read again.
		/// </summary>
		protected void UpdateMenuItems() {
			RaisePropertyChanged("Items");
			RaisePropertyChanged("SelectedTypeSource");
		}
		void OnInstanceSourceChanged() {
			UpdateMenuItems();
		}
	}
	/// <summary>
	/// Extends the base WeekView lines with time range, cell snapping, and the all-day, resource,
	/// time indicator and work-time options.
	/// </summary>
	internal sealed class WeekViewPropertyLinesProvider : ViewPropertyLinesProviderBase {
		public WeekViewPropertyLinesProvider() : base(typeof(WeekView)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			var lines = base.GetPropertiesImpl(viewModel);
			// A local copy of the same pattern as
			// SchedulerPropertyLinesProvider.TimeSpanRangeMask, so changing one does not change
			// the other.
			string TimeSpanMask = @"(\d\.)?([0-1]\d|2[0-3])\:([0-5]\d)\:([0-5]\d)(\.\d\d\d)?";
			Tuple<string, MaskType> TimeSpanRangeMask = new Tuple<string, MaskType>(TimeSpanMask + "-" + TimeSpanMask, MaskType.RegEx);
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, ViewBase.ResourcesPerPageProperty.Name);
			});
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, DayViewBase.VisibleTimeProperty.Name) { Mask = TimeSpanRangeMask };
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.SnapToCellsModeProperty.Name, typeof(SnapToCellsMode));
			});
			lines.Add(() => {
				return new SeparatorLineViewModel(viewModel);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowAllDayAreaProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, ViewBase.ShowResourceNavigatorProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowTimeIndicatorOverAppointmentProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowWorkTimeOnlyProperty.Name);
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeIndicatorVisibilityProperty.Name, typeof(DevExpress.XtraScheduler.TimeIndicatorVisibility));
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeMarkerVisibilityProperty.Name, typeof(DevExpress.XtraScheduler.TimeMarkerVisibility));
			});
			return lines;
		}
	}
	/// <summary>
	/// Same lines as the week provider but with the shared range mask. ShowWorkTimeOnly moves to
	/// the end, behind a separator captioned "WorkTime".
	/// </summary>
	internal sealed class WorkWeekViewPropertyLinesProvider : ViewPropertyLinesProviderBase {
		public WorkWeekViewPropertyLinesProvider() : base(typeof(WorkWeekView)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			var lines = base.GetPropertiesImpl(viewModel);
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, ViewBase.ResourcesPerPageProperty.Name);
			});
			lines.Add(() => {
				return new ObjectPropertyLineViewModel(viewModel, DayViewBase.VisibleTimeProperty.Name) { Mask = SchedulerPropertyLinesProvider.TimeSpanRangeMask };
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.SnapToCellsModeProperty.Name, typeof(SnapToCellsMode));
			});
			lines.Add(() => {
				return new SeparatorLineViewModel(viewModel);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowAllDayAreaProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, ViewBase.ShowResourceNavigatorProperty.Name);
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowTimeIndicatorOverAppointmentProperty.Name);
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeIndicatorVisibilityProperty.Name, typeof(DevExpress.XtraScheduler.TimeIndicatorVisibility));
			});
			lines.Add(() => {
				return new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeMarkerVisibilityProperty.Name, typeof(DevExpress.XtraScheduler.TimeMarkerVisibility));
			});
			lines.Add(() => {
				return new SeparatorLineViewModel(viewModel) { Text = "WorkTime" };
			});
			lines.Add(() => {
				return new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowWorkTimeOnlyProperty.Name);
			});
			return lines;
		}
	}
}
