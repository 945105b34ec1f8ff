/*
 * Exposes grouping settings of GridColumn as strongly typed CLR properties on two helper classes,
 * a style and a trigger extension, so they can be set with compile-time types from markup or code.
 * Every property reads through the inherited GetValue<T>, passing a GridColumn dependency-property
 * identifier and typeof(GridColumn). It writes through SetValue with the same identifier, so the
 * wrappers hold no state of their own. In the style class each value property has a twin ending in
 * _Source that sends a MarkupExtension to the same identifier through GetSource_ and SetSource.
 * The trigger class has plain value properties only, plus several that the style does not expose.
 */
namespace DevExpress.Xpf.Grid.TypedStyles {
    using DevExpress.Utils;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.XtraGrid;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Inherits GetValue, SetValue, GetSource_ and SetSource through GridColumnBaseStyle; the
    /// members here only add GridColumn's grouping properties on top of what the base class
    /// exposes.
    /// </summary>
    public class GridColumnStyle : GridColumnBaseStyle {
        /// <summary>
        /// Reports GridColumn as the type this style targets; keep it consistent with the
        /// GridColumn identifiers used by every member below.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(GridColumn);
        }
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(GridColumn), "AllowGrouping")]
        public DefaultBoolean AllowGrouping {
            // The getter passes typeof(GridColumn) along with the identifier, while the setter
            // passes only the identifier; every value property in both classes has this shape.
            // DefaultBoolean offers a third state besides true and false, unlike a plain bool.
            get { return GetValue<DefaultBoolean>(GridColumn.AllowGroupingProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.AllowGroupingProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "AllowGrouping")]
        [Category("Layout")]
        public MarkupExtension AllowGrouping_Source {
            // Uses the same AllowGroupingProperty as AllowGrouping, but takes a MarkupExtension,
            // so a binding or resource reference can be given where a literal value cannot. The
            // value property and its twin carry the same description and category attributes, so
            // tools list them together.
            get { return GetSource_(GridColumn.AllowGroupingProperty); }
            set { SetSource(GridColumn.AllowGroupingProperty, value); }
        }
        /// <summary>
        /// Browsable(false) on GroupIndex and on its _Source twin keeps both out of designer
        /// property grids; they stay usable from markup and code.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(GridColumn), "GroupIndex")]
        public int GroupIndex {
            get { return GetValue<int>(GridColumn.GroupIndexProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupIndexProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupIndex")]
        [Browsable(false)]
        public MarkupExtension GroupIndex_Source {
            get { return GetSource_(GridColumn.GroupIndexProperty); }
            set { SetSource(GridColumn.GroupIndexProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupInterval")]
        [Category("Data")]
        public ColumnGroupInterval GroupInterval {
            // ColumnGroupInterval comes from DevExpress.XtraGrid, not from the Xpf grid namespace,
            // which is why that using directive is present.
            get { return GetValue<ColumnGroupInterval>(GridColumn.GroupIntervalProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupIntervalProperty, value); }
        }
        [Category("Data")]
        [DXTypedStyleDescription(typeof(GridColumn), "GroupInterval")]
        public MarkupExtension GroupInterval_Source {
            get { return GetSource_(GridColumn.GroupIntervalProperty); }
            set { SetSource(GridColumn.GroupIntervalProperty, value); }
        }
        /// <summary>
        /// The category string is "Appearance " with a trailing space, spelled the same on every
        /// template member in both files; editing only some of them would split those members into
        /// a separate group in a property grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplate")]
        [Category("Appearance ")]
        public DataTemplate GroupValueTemplate {
            get { return GetValue<DataTemplate>(GridColumn.GroupValueTemplateProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupValueTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplate")]
        [Category("Appearance ")]
        public MarkupExtension GroupValueTemplate_Source {
            get { return GetSource_(GridColumn.GroupValueTemplateProperty); }
            set { SetSource(GridColumn.GroupValueTemplateProperty, value); }
        }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplateSelector")]
        public DataTemplateSelector GroupValueTemplateSelector {
            get { return GetValue<DataTemplateSelector>(GridColumn.GroupValueTemplateSelectorProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupValueTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplateSelector")]
        [Category("Appearance ")]
        public MarkupExtension GroupValueTemplateSelector_Source {
            get { return GetSource_(GridColumn.GroupValueTemplateSelectorProperty); }
            set { SetSource(GridColumn.GroupValueTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// MergeWithPreviousGroup and its twin have no Category attribute, unlike their neighbours,
        /// so a designer places them in its default category.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridColumn), "MergeWithPreviousGroup")]
        public bool MergeWithPreviousGroup {
            get { return GetValue<bool>(GridColumn.MergeWithPreviousGroupProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.MergeWithPreviousGroupProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "MergeWithPreviousGroup")]
        public MarkupExtension MergeWithPreviousGroup_Source {
            get { return GetSource_(GridColumn.MergeWithPreviousGroupProperty); }
            set { SetSource(GridColumn.MergeWithPreviousGroupProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "ShowGroupedColumn")]
        [Category("Options View")]
        public DefaultBoolean ShowGroupedColumn {
            get { return GetValue<DefaultBoolean>(GridColumn.ShowGroupedColumnProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.ShowGroupedColumnProperty, value); }
        }
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(GridColumn), "ShowGroupedColumn")]
        public MarkupExtension ShowGroupedColumn_Source {
            get { return GetSource_(GridColumn.ShowGroupedColumnProperty); }
            set { SetSource(GridColumn.ShowGroupedColumnProperty, value); }
        }
    }
    /// <summary>
    /// Carries the same value properties as GridColumnStyle, but no _Source twins and no
    /// GetTargetType override. It then adds ActualAllowGrouping, ActualGroupValueTemplateSelector,
    /// GroupLevel and IsGrouped, which the style class does not expose.
    /// </summary>
    public class GridColumnTriggerExtension : GridColumnBaseTriggerExtension {
        [DXTypedStyleDescription(typeof(GridColumn), "AllowGrouping")]
        [Category("Layout")]
        public DefaultBoolean AllowGrouping {
            get { return GetValue<DefaultBoolean>(GridColumn.AllowGroupingProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.AllowGroupingProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupIndex")]
        [Browsable(false)]
        public int GroupIndex {
            get { return GetValue<int>(GridColumn.GroupIndexProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupIndexProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupInterval")]
        [Category("Data")]
        public ColumnGroupInterval GroupInterval {
            get { return GetValue<ColumnGroupInterval>(GridColumn.GroupIntervalProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupIntervalProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplate")]
        [Category("Appearance ")]
        public DataTemplate GroupValueTemplate {
            get { return GetValue<DataTemplate>(GridColumn.GroupValueTemplateProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupValueTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "GroupValueTemplateSelector")]
        [Category("Appearance ")]
        public DataTemplateSelector GroupValueTemplateSelector {
            get { return GetValue<DataTemplateSelector>(GridColumn.GroupValueTemplateSelectorProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupValueTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "MergeWithPreviousGroup")]
        public bool MergeWithPreviousGroup {
            get { return GetValue<bool>(GridColumn.MergeWithPreviousGroupProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.MergeWithPreviousGroupProperty, value); }
        }
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(GridColumn), "ShowGroupedColumn")]
        public DefaultBoolean ShowGroupedColumn {
            get { return GetValue<DefaultBoolean>(GridColumn.ShowGroupedColumnProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.ShowGroupedColumnProperty, value); }
        }
        /// <summary>
        /// ActualAllowGrouping is a plain bool while AllowGrouping is DefaultBoolean; each wraps
        /// its own dependency property in the same way.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridColumn), "ActualAllowGrouping")]
        public bool ActualAllowGrouping {
            get { return GetValue<bool>(GridColumn.ActualAllowGroupingProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.ActualAllowGroupingProperty, value); }
        }
        [DXTypedStyleDescription(typeof(GridColumn), "ActualGroupValueTemplateSelector")]
        public DataTemplateSelector ActualGroupValueTemplateSelector {
            get { return GetValue<DataTemplateSelector>(GridColumn.ActualGroupValueTemplateSelectorProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.ActualGroupValueTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// GroupLevel and GroupIndex are both int but map to different identifiers,
        /// GroupLevelProperty and GroupIndexProperty; pick the one the trigger condition is meant
        /// to test.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridColumn), "GroupLevel")]
        public int GroupLevel {
            get { return GetValue<int>(GridColumn.GroupLevelProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.GroupLevelProperty, value); }
        }
        /// <summary>
        /// IsGrouped wraps IsGroupedProperty in the same get/set shape as the other trigger
        /// properties.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridColumn), "IsGrouped")]
        public bool IsGrouped {
            get { return GetValue<bool>(GridColumn.IsGroupedProperty, typeof(GridColumn)); }
            set { SetValue(GridColumn.IsGroupedProperty, value); }
        }
    }
}
