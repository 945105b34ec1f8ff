/*
 * Exposes GridControl settings and routed events as strongly typed members of a style class, so
 * they can be set in markup with compile-time types. Each value property reads through the
 * inherited GetValue<T> with a GridControl dependency-property identifier and typeof(GridControl),
 * and writes through SetValue. Its _Source twin sends a MarkupExtension to the same identifier
 * through GetSource_ and SetSource. Events have no backing field: each add and remove accessor
 * passes the handler and the matching GridControl routed-event identifier to AddHandler and
 * RemoveHandler. No member keeps state of its own.
 */
namespace DevExpress.Xpf.Grid.TypedStyles {
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.XtraGrid;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Inherits its accessors through GridDataControlBaseStyle; every member here names a
    /// GridControl identifier, consistent with the target type reported below.
    /// </summary>
    public class GridControlStyle : GridDataControlBaseStyle {
        /// <summary>
        /// Returns GridControl as the target type; all property and event identifiers in this class
        /// are GridControl's, so this type and those identifiers must stay in agreement.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(GridControl);
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "AllowLiveDataShaping")]
        public Nullable<bool> AllowLiveDataShaping {
            // Nullable<bool> lets the style carry null as well as true or false, and the getter's
            // type argument is Nullable<bool> to match.
            get { return GetValue<Nullable<bool>>(GridControl.AllowLiveDataShapingProperty, typeof(GridControl)); }
            set { SetValue(GridControl.AllowLiveDataShapingProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "AllowLiveDataShaping")]
        public MarkupExtension AllowLiveDataShaping_Source {
            // Same identifier as AllowLiveDataShaping; a MarkupExtension given here supplies that
            // property from a binding or resource instead of a literal.
            get { return GetSource_(GridControl.AllowLiveDataShapingProperty); }
            set { SetSource(GridControl.AllowLiveDataShapingProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "AllowRecursiveSelectionForCollapsedGroups")]
        public bool AllowRecursiveSelectionForCollapsedGroups {
            // Wraps AllowRecursiveSelectionForCollapsedGroupsProperty as a plain bool, so unlike
            // AllowLiveDataShaping it has no null state.
            get { return GetValue<bool>(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty, typeof(GridControl)); }
            set { SetValue(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "AllowRecursiveSelectionForCollapsedGroups")]
        [Category("Options Behavior")]
        public MarkupExtension AllowRecursiveSelectionForCollapsedGroups_Source {
            get { return GetSource_(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty); }
            set { SetSource(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "AutoExpandAllGroups")]
        [Category("Options Behavior")]
        public bool AutoExpandAllGroups {
            get { return GetValue<bool>(GridControl.AutoExpandAllGroupsProperty, typeof(GridControl)); }
            set { SetValue(GridControl.AutoExpandAllGroupsProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "AutoExpandAllGroups")]
        public MarkupExtension AutoExpandAllGroups_Source {
            get { return GetSource_(GridControl.AutoExpandAllGroupsProperty); }
            set { SetSource(GridControl.AutoExpandAllGroupsProperty, value); }
        }
        /// <summary>
        /// Both DataSource members are marked Obsolete with error set to false, so using them
        /// compiles with a warning rather than an error. EditorBrowsable(Never) and
        /// Browsable(false) hide them from IntelliSense and designer grids, while existing markup
        /// can still reach them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Category("Data")]
        [DXTypedStyleDescription(typeof(GridControl), "DataSource")]
        [Obsolete("Instead use the ItemsSource property. For detailed information, see the list of breaking changes in DXperience v2011 vol 1.", false)]
        public object DataSource {
            get { return GetValue<object>(GridControl.DataSourceProperty, typeof(GridControl)); }
            set { SetValue(GridControl.DataSourceProperty, value); }
        }
        /// <summary>
        /// The _Source twin carries the same Obsolete, hiding and category attributes as
        /// DataSource, so tools treat both routes to DataSourceProperty alike.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridControl), "DataSource")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Category("Data")]
        [Obsolete("Instead use the ItemsSource property. For detailed information, see the list of breaking changes in DXperience v2011 vol 1.", false)]
        public MarkupExtension DataSource_Source {
            get { return GetSource_(GridControl.DataSourceProperty); }
            set { SetSource(GridControl.DataSourceProperty, value); }
        }
        [Category("Master-Detail")]
        [DXTypedStyleDescription(typeof(GridControl), "DetailDescriptor")]
        public DetailDescriptorBase DetailDescriptor {
            // Typed as DetailDescriptorBase, so an instance of any type derived from it can be
            // assigned through the style.
            get { return GetValue<DetailDescriptorBase>(GridControl.DetailDescriptorProperty, typeof(GridControl)); }
            set { SetValue(GridControl.DetailDescriptorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "DetailDescriptor")]
        [Category("Master-Detail")]
        public MarkupExtension DetailDescriptor_Source {
            get { return GetSource_(GridControl.DetailDescriptorProperty); }
            set { SetSource(GridControl.DetailDescriptorProperty, value); }
        }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridControl), "GroupSummaryGeneratorTemplate")]
        public DataTemplate GroupSummaryGeneratorTemplate {
            get { return GetValue<DataTemplate>(GridControl.GroupSummaryGeneratorTemplateProperty, typeof(GridControl)); }
            set { SetValue(GridControl.GroupSummaryGeneratorTemplateProperty, value); }
        }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridControl), "GroupSummaryGeneratorTemplate")]
        public MarkupExtension GroupSummaryGeneratorTemplate_Source {
            get { return GetSource_(GridControl.GroupSummaryGeneratorTemplateProperty); }
            set { SetSource(GridControl.GroupSummaryGeneratorTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "GroupSummarySource")]
        [Category("Data")]
        public IEnumerable GroupSummarySource {
            // Accepts any non-generic IEnumerable, so the element type of the collection is not
            // checked at this layer.
            get { return GetValue<IEnumerable>(GridControl.GroupSummarySourceProperty, typeof(GridControl)); }
            set { SetValue(GridControl.GroupSummarySourceProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "GroupSummarySource")]
        [Category("Data")]
        public MarkupExtension GroupSummarySource_Source {
            get { return GetSource_(GridControl.GroupSummarySourceProperty); }
            set { SetSource(GridControl.GroupSummarySourceProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "IsRecursiveExpand")]
        public bool IsRecursiveExpand {
            // IsRecursiveExpand and AutoExpandAllGroups are separate bool properties with separate
            // identifiers; setting one here does not set the other.
            get { return GetValue<bool>(GridControl.IsRecursiveExpandProperty, typeof(GridControl)); }
            set { SetValue(GridControl.IsRecursiveExpandProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "IsRecursiveExpand")]
        public MarkupExtension IsRecursiveExpand_Source {
            get { return GetSource_(GridControl.IsRecursiveExpandProperty); }
            set { SetSource(GridControl.IsRecursiveExpandProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "OptimizeSummaryCalculation")]
        [Category("Options Behavior")]
        public bool OptimizeSummaryCalculation {
            // OptimizeSummaryCalculation follows the same bool wrapper shape; its _Source twin
            // below allows it to be bound instead of fixed.
            get { return GetValue<bool>(GridControl.OptimizeSummaryCalculationProperty, typeof(GridControl)); }
            set { SetValue(GridControl.OptimizeSummaryCalculationProperty, value); }
        }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "OptimizeSummaryCalculation")]
        public MarkupExtension OptimizeSummaryCalculation_Source {
            get { return GetSource_(GridControl.OptimizeSummaryCalculationProperty); }
            set { SetSource(GridControl.OptimizeSummaryCalculationProperty, value); }
        }
        [Category("View")]
        [DXTypedStyleDescription(typeof(GridControl), "View")]
        public DataViewBase View {
            // Typed as DataViewBase, so any view object derived from it can be assigned through
            // the style or bound through View_Source.
            get { return GetValue<DataViewBase>(GridControl.ViewProperty, typeof(GridControl)); }
            set { SetValue(GridControl.ViewProperty, value); }
        }
        [Category("View")]
        [DXTypedStyleDescription(typeof(GridControl), "View")]
        public MarkupExtension View_Source {
            get { return GetSource_(GridControl.ViewProperty); }
            set { SetSource(GridControl.ViewProperty, value); }
        }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(GridControl), "AsyncOperationCompleted")]
        public event RoutedEventHandler AsyncOperationCompleted {
            // The add accessor forwards the delegate with AsyncOperationCompletedEvent, and remove
            // forwards it with the same identifier, so both accessors of each event must name one
            // identifier.
            add { AddHandler(GridControl.AsyncOperationCompletedEvent, value); }
            remove { RemoveHandler(GridControl.AsyncOperationCompletedEvent, value); }
        }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(GridControl), "AsyncOperationStarted")]
        public event RoutedEventHandler AsyncOperationStarted {
            add { AddHandler(GridControl.AsyncOperationStartedEvent, value); }
            remove { RemoveHandler(GridControl.AsyncOperationStartedEvent, value); }
        }
        /// <summary>
        /// CopyingToClipboard uses its own delegate type, CopyingToClipboardEventHandler, rather
        /// than RoutedEventHandler, so its handlers must have that delegate's signature.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridControl), "CopyingToClipboard")]
        [Category("Options Copy")]
        public event CopyingToClipboardEventHandler CopyingToClipboard {
            add { AddHandler(GridControl.CopyingToClipboardEvent, value); }
            remove { RemoveHandler(GridControl.CopyingToClipboardEvent, value); }
        }
        [Category("Data")]
        [DXTypedStyleDescription(typeof(GridControl), "CustomGroupDisplayText")]
        public event CustomGroupDisplayTextEventHandler CustomGroupDisplayText {
            // CustomGroupDisplayText is listed under "Data" rather than "Events"; the category
            // only changes where a designer shows it, not how the handler is attached.
            add { AddHandler(GridControl.CustomGroupDisplayTextEvent, value); }
            remove { RemoveHandler(GridControl.CustomGroupDisplayTextEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "EndGrouping")]
        [Category("Events")]
        public event RoutedEventHandler EndGrouping {
            add { AddHandler(GridControl.EndGroupingEvent, value); }
            remove { RemoveHandler(GridControl.EndGroupingEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "EndSorting")]
        [Category("Events")]
        public event RoutedEventHandler EndSorting {
            add { AddHandler(GridControl.EndSortingEvent, value); }
            remove { RemoveHandler(GridControl.EndSortingEvent, value); }
        }
        /// <summary>
        /// Group-row and master-row events come in pairs: the -ing forms use RowAllowEventHandler
        /// and the -ed forms use RowEventHandler. Keep the delegate type matched to the event name
        /// when adding a pair.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridControl), "GroupRowCollapsed")]
        [Category("Behavior")]
        public event RowEventHandler GroupRowCollapsed {
            add { AddHandler(GridControl.GroupRowCollapsedEvent, value); }
            remove { RemoveHandler(GridControl.GroupRowCollapsedEvent, value); }
        }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "GroupRowCollapsing")]
        public event RowAllowEventHandler GroupRowCollapsing {
            // GroupRowCollapsing and GroupRowCollapsed use different identifiers, so a handler
            // added to one is not called for the other.
            add { AddHandler(GridControl.GroupRowCollapsingEvent, value); }
            remove { RemoveHandler(GridControl.GroupRowCollapsingEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "GroupRowExpanded")]
        [Category("Behavior")]
        public event RowEventHandler GroupRowExpanded {
            add { AddHandler(GridControl.GroupRowExpandedEvent, value); }
            remove { RemoveHandler(GridControl.GroupRowExpandedEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "GroupRowExpanding")]
        [Category("Behavior")]
        public event RowAllowEventHandler GroupRowExpanding {
            add { AddHandler(GridControl.GroupRowExpandingEvent, value); }
            remove { RemoveHandler(GridControl.GroupRowExpandingEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "MasterRowCollapsed")]
        [Category("Behavior")]
        public event RowEventHandler MasterRowCollapsed {
            // Master-row events follow the same four-part pattern as the group-row events above,
            // each with its own GridControl identifier.
            add { AddHandler(GridControl.MasterRowCollapsedEvent, value); }
            remove { RemoveHandler(GridControl.MasterRowCollapsedEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "MasterRowCollapsing")]
        [Category("Behavior")]
        public event RowAllowEventHandler MasterRowCollapsing {
            add { AddHandler(GridControl.MasterRowCollapsingEvent, value); }
            remove { RemoveHandler(GridControl.MasterRowCollapsingEvent, value); }
        }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(GridControl), "MasterRowExpanded")]
        public event RowEventHandler MasterRowExpanded {
            add { AddHandler(GridControl.MasterRowExpandedEvent, value); }
            remove { RemoveHandler(GridControl.MasterRowExpandedEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "MasterRowExpanding")]
        [Category("Behavior")]
        public event RowAllowEventHandler MasterRowExpanding {
            add { AddHandler(GridControl.MasterRowExpandingEvent, value); }
            remove { RemoveHandler(GridControl.MasterRowExpandingEvent, value); }
        }
        [Category("Options Selection")]
        [DXTypedStyleDescription(typeof(GridControl), "SelectionChanged")]
        public event GridSelectionChangedEventHandler SelectionChanged {
            // SelectionChanged uses GridSelectionChangedEventHandler with
            // GridControl.SelectionChangedEvent and is grouped under "Options Selection".
            add { AddHandler(GridControl.SelectionChangedEvent, value); }
            remove { RemoveHandler(GridControl.SelectionChangedEvent, value); }
        }
        [DXTypedStyleDescription(typeof(GridControl), "StartGrouping")]
        [Category("Events")]
        public event RoutedEventHandler StartGrouping {
            // StartGrouping pairs with EndGrouping above, as StartSorting does with EndSorting;
            // each of the four has its own identifier, so subscribing to one does not subscribe to
            // the others.
            add { AddHandler(GridControl.StartGroupingEvent, value); }
            remove { RemoveHandler(GridControl.StartGroupingEvent, value); }
        }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(GridControl), "StartSorting")]
        public event RoutedEventHandler StartSorting {
            add { AddHandler(GridControl.StartSortingEvent, value); }
            remove { RemoveHandler(GridControl.StartSortingEvent, value); }
        }
    }
}
