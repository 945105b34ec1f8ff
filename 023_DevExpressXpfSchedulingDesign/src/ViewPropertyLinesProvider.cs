/*
 * Smart-tag line providers for scheduler views. The abstract base registers a view type on the
 * Content target and starts every list with a "back to scheduler" action. The DayView and
 * TimelineView providers call the base first, so that action stays at the top, and then append
 * their own editors. These include numeric masks for count properties, a regex mask for the
 * visible time range, enum pickers and boolean toggles.
 */
using System;
using System.Windows;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Design;
using DevExpress.Design.UI;
using DevExpress.Design;
using DevExpress.Xpf.Core.Design.Resources;
using DevExpress.Xpf.Core.LayoutControl;
using DevExpress.Xpf.Editors;
using DevExpress.XtraScheduler;
using DevExpress.Data.Design;
using DevExpress.Data;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    abstract class ViewPropertyLinesProviderBase : PropertyLinesProviderBase {
        /// <summary>
        /// Derived providers pass only the view type; the Content target is fixed here.
        /// </summary>
        protected ViewPropertyLinesProviderBase(Type type) : base(type, PropertyTarget.Content) { }

        /// <summary>
        /// Subclasses call this first and append to the returned list, so the back action always
        /// comes first.
        /// </summary>
        protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
            var list = new SmartTagLineViewModelFactoryList();
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new BackToSchedulerCommandProvider(viewModel)), PropertyTarget.Content);
            return list;
        }
    }

    sealed class DayViewPropertyLinesProvider : ViewPropertyLinesProviderBase {
        public DayViewPropertyLinesProvider() : base(typeof(DayView)) { }

        protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
            var list = base.GetPropertiesImpl(viewModel);

            // Optional single digit plus a dot, hours 00–23, minutes and seconds 00–59, and an
            // optional three-digit fraction, for example "08:00:00" or "1.08:30:00.000".
            string timePattern = @"(\d\.)?([0-1]\d|2[0-3])\:([0-5]\d)\:([0-5]\d)(\.\d\d\d)?";
            // Two time patterns joined by a hyphen, so the masked value is a start-end pair such
            // as "08:00:00-18:00:00".
            var timeSpanMask = new Tuple<string, MaskType>(timePattern + "-" + timePattern, MaskType.RegEx);

            // The "d" numeric mask limits DayCount to whole digits.
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DayView.DayCountProperty.Name, null, null) { Mask = new Tuple<string, MaskType>("d", MaskType.Numeric) }, PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, ViewBase.ResourcesPerPageProperty.Name, null, null) , PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DayViewBase.VisibleTimeProperty.Name, null, null) { Mask = timeSpanMask }, PropertyTarget.Content);
            list.Add(() => new EnumPropertyLineViewModel(viewModel, DayViewBase.SnapToCellsModeProperty.Name, typeof(SnapToCellsMode), null, null), PropertyTarget.Content);

            // A separator splits the value editors above from the boolean and visibility options
            // below.
            list.Add(() => new SeparatorLineViewModel(viewModel), PropertyTarget.Content);
            list.Add(() => new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowAllDayAreaProperty.Name), PropertyTarget.Content);
            list.Add(() => new BooleanPropertyLineViewModel(viewModel, ViewBase.ShowResourceNavigatorProperty.Name), PropertyTarget.Content);
            list.Add(() => new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowTimeIndicatorOverAppointmentProperty.Name), PropertyTarget.Content);
            list.Add(() => new BooleanPropertyLineViewModel(viewModel, DayViewBase.ShowWorkTimeOnlyProperty.Name), PropertyTarget.Content);
            list.Add(() => new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeIndicatorVisibilityProperty.Name, typeof(TimeIndicatorVisibility), null, null), PropertyTarget.Content);
            list.Add(() => new EnumPropertyLineViewModel(viewModel, DayViewBase.TimeMarkerVisibilityProperty.Name, typeof(TimeMarkerVisibility), null, null), PropertyTarget.Content);

            return list;
        }
    }

    sealed class TimelineViewPropertyLinesProvider : ViewPropertyLinesProviderBase {
        public TimelineViewPropertyLinesProvider() : base(typeof(TimelineView)) { }

        protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
            var list = base.GetPropertiesImpl(viewModel);

            // IntervalCount uses the same whole-number mask as DayCount.
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, TimelineView.IntervalCountProperty.Name, null, null) { Mask = new Tuple<string, MaskType>("d", MaskType.Numeric) }, PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, ViewBase.ResourcesPerPageProperty.Name, null, null), PropertyTarget.Content);
            // The snap mode here comes from TimelineView's own property, not the one declared on
            // DayViewBase.
            list.Add(() => new EnumPropertyLineViewModel(viewModel, TimelineView.SnapToCellsModeProperty.Name, typeof(SnapToCellsMode), null, null), PropertyTarget.Content);

            return list;
        }
    }
}
