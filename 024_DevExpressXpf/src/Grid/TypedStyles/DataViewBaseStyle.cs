namespace DevExpress.Xpf.Grid.TypedStyles {
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Collections;
    using System.Collections.Generic;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.Grid;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Typed style for DataViewBase. Each option appears twice. The plain property carries a
    /// literal value. The matching _Source property carries a MarkupExtension, such as a binding or
    /// resource reference, for the same DataViewBase dependency property. Both members of a pair
    /// must name the same DataViewBase.*Property field, or a value set through one will not show up
    /// when read through the other.
    /// </summary>
    public class DataViewBaseStyle : System.Windows.Controls.TypedStyles.ControlStyle {
        /// <summary>
        /// Reports DataViewBase as the target type, so every setter in this class must name a
        /// dependency property that DataViewBase owns or inherits.
        /// </summary>
        protected override Type GetTargetType() { return typeof(DataViewBase); }
        /// <summary>
        /// Gets or sets a value indicating whether users can filter rows.
        /// </summary>
        [Category("Options Filter")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowColumnFiltering")]
        public bool AllowColumnFiltering { get { return GetValue<bool>(DataViewBase.AllowColumnFilteringProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowColumnFilteringProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowColumnFiltering. It goes through GetSource_/SetSource rather
        /// than GetValue/SetValue, so it holds the markup extension itself and not the value it
        /// produces. Keep its attributes in step with the plain property so both appear together in
        /// the designer.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowColumnFiltering")]
        [Category("Options Filter")]
        public MarkupExtension AllowColumnFiltering_Source { get { return GetSource_(DataViewBase.AllowColumnFilteringProperty); } set { SetSource(DataViewBase.AllowColumnFilteringProperty, value); } }
        /// <summary>
        /// Gets or sets whether users can change the columns’ display order within the current view.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowColumnMoving")]
        public bool AllowColumnMoving { get { return GetValue<bool>(DataViewBase.AllowColumnMovingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowColumnMovingProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowColumnMoving, keyed by the same AllowColumnMovingProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowColumnMoving")]
        [Category("Options Behavior")]
        public MarkupExtension AllowColumnMoving_Source { get { return GetSource_(DataViewBase.AllowColumnMovingProperty); } set { SetSource(DataViewBase.AllowColumnMovingProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether unbound edit values pass validation attribute checks.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowCommitOnValidationAttributeError")]
        public bool AllowCommitOnValidationAttributeError { get { return GetValue<bool>(DataViewBase.AllowCommitOnValidationAttributeErrorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowCommitOnValidationAttributeErrorProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowCommitOnValidationAttributeError. The attribute order differs
        /// from the plain property, which has no effect because attribute order carries no meaning
        /// in C#.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowCommitOnValidationAttributeError")]
        public MarkupExtension AllowCommitOnValidationAttributeError_Source { get { return GetSource_(DataViewBase.AllowCommitOnValidationAttributeErrorProperty); } set { SetSource(DataViewBase.AllowCommitOnValidationAttributeErrorProperty, value); } }
        /// <summary>
        /// Has no Category attribute, so the designer lists it outside the named option groups. The
        /// same holds for the other drag-and-drop members below that lack a Category.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowDragDrop")]
        public bool AllowDragDrop { get { return GetValue<bool>(DataViewBase.AllowDragDropProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowDragDropProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowDragDrop, keyed by AllowDragDropProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowDragDrop")]
        public MarkupExtension AllowDragDrop_Source { get { return GetSource_(DataViewBase.AllowDragDropProperty); } set { SetSource(DataViewBase.AllowDragDropProperty, value); } }
        /// <summary>
        /// Gets or sets whether users can edit records.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowEditing")]
        public bool AllowEditing { get { return GetValue<bool>(DataViewBase.AllowEditingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowEditingProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowEditing.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowEditing")]
        public MarkupExtension AllowEditing_Source { get { return GetSource_(DataViewBase.AllowEditingProperty); } set { SetSource(DataViewBase.AllowEditingProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether an integrated filter editor window is available. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowFilterEditor")]
        [Category("Options Filter")]
        public bool AllowFilterEditor { get { return GetValue<bool>(DataViewBase.AllowFilterEditorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowFilterEditorProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowFilterEditor.
        /// </summary>
        [Category("Options Filter")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowFilterEditor")]
        public MarkupExtension AllowFilterEditor_Source { get { return GetSource_(DataViewBase.AllowFilterEditorProperty); } set { SetSource(DataViewBase.AllowFilterEditorProperty, value); } }
        /// <summary>
        /// Gets or sets whether focus can be set outside a grid-control by holding down Shift+Tab to move between visible controls in accordance with the tab order.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowLeaveFocusOnTab")]
        [Category("Options Behavior")]
        public bool AllowLeaveFocusOnTab { get { return GetValue<bool>(DataViewBase.AllowLeaveFocusOnTabProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowLeaveFocusOnTabProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowLeaveFocusOnTab.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowLeaveFocusOnTab")]
        public MarkupExtension AllowLeaveFocusOnTab_Source { get { return GetSource_(DataViewBase.AllowLeaveFocusOnTabProperty); } set { SetSource(DataViewBase.AllowLeaveFocusOnTabProperty, value); } }
        /// <summary>
        /// Gets or sets whether focus can be moved away from an invalid in-place editor.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowLeaveInvalidEditor")]
        [Category("Options Behavior")]
        public bool AllowLeaveInvalidEditor { get { return GetValue<bool>(DataViewBase.AllowLeaveInvalidEditorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowLeaveInvalidEditorProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowLeaveInvalidEditor.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowLeaveInvalidEditor")]
        public MarkupExtension AllowLeaveInvalidEditor_Source { get { return GetSource_(DataViewBase.AllowLeaveInvalidEditorProperty); } set { SetSource(DataViewBase.AllowLeaveInvalidEditorProperty, value); } }
        /// <summary>
        /// Has no summary, but it is grouped under Options Behavior like the other column-moving
        /// options.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowMoveColumnToDropArea")]
        public bool AllowMoveColumnToDropArea { get { return GetValue<bool>(DataViewBase.AllowMoveColumnToDropAreaProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowMoveColumnToDropAreaProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowMoveColumnToDropArea.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowMoveColumnToDropArea")]
        [Category("Options Behavior")]
        public MarkupExtension AllowMoveColumnToDropArea_Source { get { return GetSource_(DataViewBase.AllowMoveColumnToDropAreaProperty); } set { SetSource(DataViewBase.AllowMoveColumnToDropAreaProperty, value); } }
        /// <summary>
        /// Obsolete. Gets or sets whether users can move columns at runtime. Use the AllowColumnMoving property instead.
        /// </summary>
        [Obsolete("Instead use the AllowColumnMoving property.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowMoving")]
        [Category("Options Behavior")]
        [Browsable(false)]
        public bool AllowMoving { get { return GetValue<bool>(DataViewBase.AllowMovingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowMovingProperty, value); } }
        /// <summary>
        /// Obsolete source counterpart of AllowMoving. It carries the same Obsolete,
        /// EditorBrowsable and Browsable attributes as the value property, so both stay hidden from
        /// IntelliSense and the property grid together. Any code that uses it gets the same
        /// compiler warning.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowMoving")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Category("Options Behavior")]
        [Browsable(false)]
        [Obsolete("Instead use the AllowColumnMoving property.")]
        public MarkupExtension AllowMoving_Source { get { return GetSource_(DataViewBase.AllowMovingProperty); } set { SetSource(DataViewBase.AllowMovingProperty, value); } }
        /// <summary>
        /// Uncategorised drag option, read and written as a bool through
        /// AllowScrollingOnDragProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowScrollingOnDrag")]
        public bool AllowScrollingOnDrag { get { return GetValue<bool>(DataViewBase.AllowScrollingOnDragProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowScrollingOnDragProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowScrollingOnDrag.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowScrollingOnDrag")]
        public MarkupExtension AllowScrollingOnDrag_Source { get { return GetSource_(DataViewBase.AllowScrollingOnDragProperty); } set { SetSource(DataViewBase.AllowScrollingOnDragProperty, value); } }
        /// <summary>
        /// Grouped under Options Behavior. The value is read as bool through
        /// AllowScrollToFocusedRowProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowScrollToFocusedRow")]
        [Category("Options Behavior")]
        public bool AllowScrollToFocusedRow { get { return GetValue<bool>(DataViewBase.AllowScrollToFocusedRowProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowScrollToFocusedRowProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowScrollToFocusedRow.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowScrollToFocusedRow")]
        [Category("Options Behavior")]
        public MarkupExtension AllowScrollToFocusedRow_Source { get { return GetSource_(DataViewBase.AllowScrollToFocusedRowProperty); } set { SetSource(DataViewBase.AllowScrollToFocusedRowProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether the control allows drag and drop of sorted data.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowSortedDataDragDrop")]
        public bool AllowSortedDataDragDrop { get { return GetValue<bool>(DataViewBase.AllowSortedDataDragDropProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowSortedDataDragDropProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowSortedDataDragDrop. Like its value property, it is
        /// uncategorised.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowSortedDataDragDrop")]
        public MarkupExtension AllowSortedDataDragDrop_Source { get { return GetSource_(DataViewBase.AllowSortedDataDragDropProperty); } set { SetSource(DataViewBase.AllowSortedDataDragDropProperty, value); } }
        /// <summary>
        /// Gets or sets whether users can sort rows in the grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowSorting")]
        [Category("Options Behavior")]
        public bool AllowSorting { get { return GetValue<bool>(DataViewBase.AllowSortingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AllowSortingProperty, value); } }
        /// <summary>
        /// Source counterpart of AllowSorting.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AllowSorting")]
        [Category("Options Behavior")]
        public MarkupExtension AllowSorting_Source { get { return GetSource_(DataViewBase.AllowSortingProperty); } set { SetSource(DataViewBase.AllowSortingProperty, value); } }
        /// <summary>
        /// Typed as int. The getter's generic argument must match the dependency property's
        /// registered type, or reading the stored value will fail on the conversion.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoExpandDelayOnDrag")]
        public int AutoExpandDelayOnDrag { get { return GetValue<int>(DataViewBase.AutoExpandDelayOnDragProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AutoExpandDelayOnDragProperty, value); } }
        /// <summary>
        /// Source counterpart of AutoExpandDelayOnDrag. A markup extension placed here replaces a
        /// literal int value.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoExpandDelayOnDrag")]
        public MarkupExtension AutoExpandDelayOnDrag_Source { get { return GetSource_(DataViewBase.AutoExpandDelayOnDragProperty); } set { SetSource(DataViewBase.AutoExpandDelayOnDragProperty, value); } }
        /// <summary>
        /// Bool switch that goes with AutoExpandDelayOnDrag. The two are separate dependency
        /// properties and are set independently.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoExpandOnDrag")]
        public bool AutoExpandOnDrag { get { return GetValue<bool>(DataViewBase.AutoExpandOnDragProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AutoExpandOnDragProperty, value); } }
        /// <summary>
        /// Source counterpart of AutoExpandOnDrag.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoExpandOnDrag")]
        public MarkupExtension AutoExpandOnDrag_Source { get { return GetSource_(DataViewBase.AutoExpandOnDragProperty); } set { SetSource(DataViewBase.AutoExpandOnDragProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether to return focus to its starting location when a user changes the sort settings.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoScrollOnSorting")]
        [Category("Options View")]
        public bool AutoScrollOnSorting { get { return GetValue<bool>(DataViewBase.AutoScrollOnSortingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.AutoScrollOnSortingProperty, value); } }
        /// <summary>
        /// Source counterpart of AutoScrollOnSorting.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "AutoScrollOnSorting")]
        [Category("Options View")]
        public MarkupExtension AutoScrollOnSorting_Source { get { return GetSource_(DataViewBase.AutoScrollOnSortingProperty); } set { SetSource(DataViewBase.AutoScrollOnSortingProperty, value); } }
        /// <summary>
        /// The category string "Appearance " ends with a space. The designer groups by exact
        /// string, so every appearance member must repeat it unchanged to land in the same group.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CellStyle")]
        public Style CellStyle { get { return GetValue<Style>(DataViewBase.CellStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.CellStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of CellStyle. This lets a style come from a resource reference
        /// instead of an inline Style object.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CellStyle")]
        public MarkupExtension CellStyle_Source { get { return GetSource_(DataViewBase.CellStyleProperty); } set { SetSource(DataViewBase.CellStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of cells.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CellTemplate")]
        public DataTemplate CellTemplate { get { return GetValue<DataTemplate>(DataViewBase.CellTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.CellTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of CellTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "CellTemplate")]
        [Category("Appearance ")]
        public MarkupExtension CellTemplate_Source { get { return GetSource_(DataViewBase.CellTemplateProperty); } set { SetSource(DataViewBase.CellTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a template used to select the actual cell content template based on custom logic. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "CellTemplateSelector")]
        [Category("Appearance ")]
        public DataTemplateSelector CellTemplateSelector { get { return GetValue<DataTemplateSelector>(DataViewBase.CellTemplateSelectorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.CellTemplateSelectorProperty, value); } }
        /// <summary>
        /// Source counterpart of CellTemplateSelector. It is set independently of CellTemplate;
        /// both target separate dependency properties.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CellTemplateSelector")]
        public MarkupExtension CellTemplateSelector_Source { get { return GetSource_(DataViewBase.CellTemplateSelectorProperty); } set { SetSource(DataViewBase.CellTemplateSelectorProperty, value); } }
        /// <summary>
        /// Template for cell tooltips, typed as DataTemplate through CellToolTipTemplateProperty.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CellToolTipTemplate")]
        public DataTemplate CellToolTipTemplate { get { return GetValue<DataTemplate>(DataViewBase.CellToolTipTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.CellToolTipTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of CellToolTipTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "CellToolTipTemplate")]
        [Category("Appearance ")]
        public MarkupExtension CellToolTipTemplate_Source { get { return GetSource_(DataViewBase.CellToolTipTemplateProperty); } set { SetSource(DataViewBase.CellToolTipTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether users can use the Clipboard to copy data out of the grid control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")]
        [Category("Options Copy")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyAllowed")]
        [Browsable(false)]
        public bool ClipboardCopyAllowed { get { return GetValue<bool>(DataViewBase.ClipboardCopyAllowedProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ClipboardCopyAllowedProperty, value); } }
        /// <summary>
        /// Obsolete source counterpart of ClipboardCopyAllowed. It is hidden from the designer and
        /// IntelliSense in the same way as the value property.
        /// </summary>
        [Category("Options Copy")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyAllowed")]
        public MarkupExtension ClipboardCopyAllowed_Source { get { return GetSource_(DataViewBase.ClipboardCopyAllowedProperty); } set { SetSource(DataViewBase.ClipboardCopyAllowedProperty, value); } }
        /// <summary>
        /// Non-obsolete copy option, typed by the ClipboardCopyOptions enum from the grid library.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyOptions")]
        [Category("Options Copy")]
        public ClipboardCopyOptions ClipboardCopyOptions { get { return GetValue<ClipboardCopyOptions>(DataViewBase.ClipboardCopyOptionsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ClipboardCopyOptionsProperty, value); } }
        /// <summary>
        /// Source counterpart of ClipboardCopyOptions.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyOptions")]
        [Category("Options Copy")]
        public MarkupExtension ClipboardCopyOptions_Source { get { return GetSource_(DataViewBase.ClipboardCopyOptionsProperty); } set { SetSource(DataViewBase.ClipboardCopyOptionsProperty, value); } }
        /// <summary>
        /// Gets or sets whether to include column headers when using the Clipboard to copy document grid data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyWithHeaders")]
        [Category("Options Copy")]
        [Browsable(false)]
        public bool ClipboardCopyWithHeaders { get { return GetValue<bool>(DataViewBase.ClipboardCopyWithHeadersProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ClipboardCopyWithHeadersProperty, value); } }
        /// <summary>
        /// Obsolete source counterpart of ClipboardCopyWithHeaders.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardCopyWithHeaders")]
        [Browsable(false)]
        [Category("Options Copy")]
        public MarkupExtension ClipboardCopyWithHeaders_Source { get { return GetSource_(DataViewBase.ClipboardCopyWithHeadersProperty); } set { SetSource(DataViewBase.ClipboardCopyWithHeadersProperty, value); } }
        /// <summary>
        /// Typed by the ClipboardMode enum. The Category attribute only affects where the designer
        /// lists it.
        /// </summary>
        [Category("Conditional Formatting")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardMode")]
        public ClipboardMode ClipboardMode { get { return GetValue<ClipboardMode>(DataViewBase.ClipboardModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ClipboardModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ClipboardMode. It repeats the same category as the value property
        /// so the two stay side by side.
        /// </summary>
        [Category("Conditional Formatting")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ClipboardMode")]
        public MarkupExtension ClipboardMode_Source { get { return GetSource_(DataViewBase.ClipboardModeProperty); } set { SetSource(DataViewBase.ClipboardModeProperty, value); } }
        /// <summary>
        /// Gets or sets a value specifying whether a column should be displayed in the Column Chooser only as a part of a band it belongs to, or as a single item.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserColumnDisplayMode")]
        public ColumnChooserColumnDisplayMode ColumnChooserColumnDisplayMode { get { return GetValue<ColumnChooserColumnDisplayMode>(DataViewBase.ColumnChooserColumnDisplayModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnChooserColumnDisplayModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnChooserColumnDisplayMode.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserColumnDisplayMode")]
        public MarkupExtension ColumnChooserColumnDisplayMode_Source { get { return GetSource_(DataViewBase.ColumnChooserColumnDisplayModeProperty); } set { SetSource(DataViewBase.ColumnChooserColumnDisplayModeProperty, value); } }
        /// <summary>
        /// Takes an object, an IComparer over ColumnBase, rather than a simple value. It is hidden
        /// from the property grid, so it is normally set from code or through the _Source binding.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserColumnsSortOrderComparer")]
        [Browsable(false)]
        public IComparer<ColumnBase> ColumnChooserColumnsSortOrderComparer { get { return GetValue<IComparer<ColumnBase>>(DataViewBase.ColumnChooserColumnsSortOrderComparerProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnChooserColumnsSortOrderComparerProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnChooserColumnsSortOrderComparer. It is also hidden from the
        /// property grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserColumnsSortOrderComparer")]
        [Browsable(false)]
        public MarkupExtension ColumnChooserColumnsSortOrderComparer_Source { get { return GetSource_(DataViewBase.ColumnChooserColumnsSortOrderComparerProperty); } set { SetSource(DataViewBase.ColumnChooserColumnsSortOrderComparerProperty, value); } }
        /// <summary>
        /// Exposes a factory that provides Column Chooser instances for the current control. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserFactory")]
        [Browsable(false)]
        public IColumnChooserFactory ColumnChooserFactory { get { return GetValue<IColumnChooserFactory>(DataViewBase.ColumnChooserFactoryProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnChooserFactoryProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnChooserFactory. A factory object usually comes from a
        /// resource or binding, so this is the common way to set it in markup.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserFactory")]
        public MarkupExtension ColumnChooserFactory_Source { get { return GetSource_(DataViewBase.ColumnChooserFactoryProperty); } set { SetSource(DataViewBase.ColumnChooserFactoryProperty, value); } }
        /// <summary>
        /// Exposes a Column Chooser state descendant that provides the behavior of the Column Chooser.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserState")]
        [Browsable(false)]
        public IColumnChooserState ColumnChooserState { get { return GetValue<IColumnChooserState>(DataViewBase.ColumnChooserStateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnChooserStateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnChooserState.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserState")]
        public MarkupExtension ColumnChooserState_Source { get { return GetSource_(DataViewBase.ColumnChooserStateProperty); } set { SetSource(DataViewBase.ColumnChooserStateProperty, value); } }
        /// <summary>
        /// Gets or sets a control template for the Column Chooser. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserTemplate")]
        public ControlTemplate ColumnChooserTemplate { get { return GetValue<ControlTemplate>(DataViewBase.ColumnChooserTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnChooserTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnChooserTemplate. It is typed as ControlTemplate, not
        /// DataTemplate.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnChooserTemplate")]
        public MarkupExtension ColumnChooserTemplate_Source { get { return GetSource_(DataViewBase.ColumnChooserTemplateProperty); } set { SetSource(DataViewBase.ColumnChooserTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a value specifying whether a filter editor pops up by clicking buttons displayed in columns or when clicking anywhere in a cell.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnFilterPopupMode")]
        [Category("Options Behavior")]
        public ColumnFilterPopupMode ColumnFilterPopupMode { get { return GetValue<ColumnFilterPopupMode>(DataViewBase.ColumnFilterPopupModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnFilterPopupModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnFilterPopupMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnFilterPopupMode")]
        [Category("Options Behavior")]
        public MarkupExtension ColumnFilterPopupMode_Source { get { return GetSource_(DataViewBase.ColumnFilterPopupModeProperty); } set { SetSource(DataViewBase.ColumnFilterPopupModeProperty, value); } }
        /// <summary>
        /// Gets or sets Style, which contains an application-specific style used to render the content area of column headers in this View. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderContentStyle")]
        [Category("Appearance ")]
        public Style ColumnHeaderContentStyle { get { return GetValue<Style>(DataViewBase.ColumnHeaderContentStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderContentStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderContentStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderContentStyle")]
        [Category("Appearance ")]
        public MarkupExtension ColumnHeaderContentStyle_Source { get { return GetSource_(DataViewBase.ColumnHeaderContentStyleProperty); } set { SetSource(DataViewBase.ColumnHeaderContentStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of the drop area used to host column headers to which a column is dragged. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderCustomizationAreaTemplate")]
        public DataTemplate ColumnHeaderCustomizationAreaTemplate { get { return GetValue<DataTemplate>(DataViewBase.ColumnHeaderCustomizationAreaTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderCustomizationAreaTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderCustomizationAreaTemplate.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderCustomizationAreaTemplate")]
        public MarkupExtension ColumnHeaderCustomizationAreaTemplate_Source { get { return GetSource_(DataViewBase.ColumnHeaderCustomizationAreaTemplateProperty); } set { SetSource(DataViewBase.ColumnHeaderCustomizationAreaTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a template used to select a column header customization area‘s content template based on custom logic. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderCustomizationAreaTemplateSelector")]
        [Category("Appearance ")]
        public DataTemplateSelector ColumnHeaderCustomizationAreaTemplateSelector { get { return GetValue<DataTemplateSelector>(DataViewBase.ColumnHeaderCustomizationAreaTemplateSelectorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderCustomizationAreaTemplateSelectorProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderCustomizationAreaTemplateSelector.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderCustomizationAreaTemplateSelector")]
        public MarkupExtension ColumnHeaderCustomizationAreaTemplateSelector_Source { get { return GetSource_(DataViewBase.ColumnHeaderCustomizationAreaTemplateSelectorProperty); } set { SetSource(DataViewBase.ColumnHeaderCustomizationAreaTemplateSelectorProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of a string that indicates a position where the dragged column will be inserted in the HeaderPanel. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderDragIndicatorTemplate")]
        [Category("Appearance ")]
        public DataTemplate ColumnHeaderDragIndicatorTemplate { get { return GetValue<DataTemplate>(DataViewBase.ColumnHeaderDragIndicatorTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderDragIndicatorTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderDragIndicatorTemplate. The indicator's size is a
        /// separate property, ColumnHeaderDragIndicatorSize, near the end of the class.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderDragIndicatorTemplate")]
        public MarkupExtension ColumnHeaderDragIndicatorTemplate_Source { get { return GetSource_(DataViewBase.ColumnHeaderDragIndicatorTemplateProperty); } set { SetSource(DataViewBase.ColumnHeaderDragIndicatorTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a Style, which contains an application-specific style used to render the image in column headers in this View. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderImageStyle")]
        public Style ColumnHeaderImageStyle { get { return GetValue<Style>(DataViewBase.ColumnHeaderImageStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderImageStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderImageStyle.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderImageStyle")]
        public MarkupExtension ColumnHeaderImageStyle_Source { get { return GetSource_(DataViewBase.ColumnHeaderImageStyleProperty); } set { SetSource(DataViewBase.ColumnHeaderImageStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the presentation of column headers.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderTemplate")]
        public DataTemplate ColumnHeaderTemplate { get { return GetValue<DataTemplate>(DataViewBase.ColumnHeaderTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderTemplate")]
        [Category("Appearance ")]
        public MarkupExtension ColumnHeaderTemplate_Source { get { return GetSource_(DataViewBase.ColumnHeaderTemplateProperty); } set { SetSource(DataViewBase.ColumnHeaderTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a template used to select a column header's content template based on custom logic. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderTemplateSelector")]
        public DataTemplateSelector ColumnHeaderTemplateSelector { get { return GetValue<DataTemplateSelector>(DataViewBase.ColumnHeaderTemplateSelectorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderTemplateSelectorProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderTemplateSelector.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderTemplateSelector")]
        [Category("Appearance ")]
        public MarkupExtension ColumnHeaderTemplateSelector_Source { get { return GetSource_(DataViewBase.ColumnHeaderTemplateSelectorProperty); } set { SetSource(DataViewBase.ColumnHeaderTemplateSelectorProperty, value); } }
        /// <summary>
        /// Gets or sets the data template used to display column header tooltips.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderToolTipTemplate")]
        [Category("Appearance ")]
        public DataTemplate ColumnHeaderToolTipTemplate { get { return GetValue<DataTemplate>(DataViewBase.ColumnHeaderToolTipTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderToolTipTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderToolTipTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderToolTipTemplate")]
        [Category("Appearance ")]
        public MarkupExtension ColumnHeaderToolTipTemplate_Source { get { return GetSource_(DataViewBase.ColumnHeaderToolTipTemplateProperty); } set { SetSource(DataViewBase.ColumnHeaderToolTipTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets whether the integrated Data Navigator is available. This is a dependency property.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "DataNavigatorButtons")]
        public NavigatorButtonType DataNavigatorButtons { get { return GetValue<NavigatorButtonType>(DataViewBase.DataNavigatorButtonsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.DataNavigatorButtonsProperty, value); } }
        /// <summary>
        /// Source counterpart of DataNavigatorButtons. The value is the NavigatorButtonType enum,
        /// not a bool, despite the summary's wording.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DataNavigatorButtons")]
        [Category("Options Behavior")]
        public MarkupExtension DataNavigatorButtons_Source { get { return GetSource_(DataViewBase.DataNavigatorButtonsProperty); } set { SetSource(DataViewBase.DataNavigatorButtonsProperty, value); } }
        /// <summary>
        /// Gets or sets a custom control that is displayed on the top of the master-detail grid control.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DetailHeaderContent")]
        [Category("Master-Detail")]
        public object DetailHeaderContent { get { return GetValue<object>(DataViewBase.DetailHeaderContentProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.DetailHeaderContentProperty, value); } }
        /// <summary>
        /// Source counterpart of DetailHeaderContent. It is typed as object, so any content or
        /// markup result is accepted without a compile-time type check.
        /// </summary>
        [Category("Master-Detail")]
        [DXTypedStyleDescription(typeof(DataViewBase), "DetailHeaderContent")]
        public MarkupExtension DetailHeaderContent_Source { get { return GetSource_(DataViewBase.DetailHeaderContentProperty); } set { SetSource(DataViewBase.DetailHeaderContentProperty, value); } }
        /// <summary>
        /// Gets or sets a template that defines the appearance of the drag-drop hint. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DragDropHintTemplate")]
        public DataTemplate DragDropHintTemplate { get { return GetValue<DataTemplate>(DataViewBase.DragDropHintTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.DragDropHintTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of DragDropHintTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DragDropHintTemplate")]
        public MarkupExtension DragDropHintTemplate_Source { get { return GetSource_(DataViewBase.DragDropHintTemplateProperty); } set { SetSource(DataViewBase.DragDropHintTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a template that defines the appearance of a visual indicator that displays the potential drop position during drag-and-drop operations.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DropMarkerTemplate")]
        public DataTemplate DropMarkerTemplate { get { return GetValue<DataTemplate>(DataViewBase.DropMarkerTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.DropMarkerTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of DropMarkerTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DropMarkerTemplate")]
        public MarkupExtension DropMarkerTemplate_Source { get { return GetSource_(DataViewBase.DropMarkerTemplateProperty); } set { SetSource(DataViewBase.DropMarkerTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets whether cell buttons are always visible or whether they are shown only for cells that are in edit mode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EditorButtonShowMode")]
        [Category("Options Behavior")]
        public EditorButtonShowMode EditorButtonShowMode { get { return GetValue<EditorButtonShowMode>(DataViewBase.EditorButtonShowModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.EditorButtonShowModeProperty, value); } }
        /// <summary>
        /// Source counterpart of EditorButtonShowMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EditorButtonShowMode")]
        [Category("Options Behavior")]
        public MarkupExtension EditorButtonShowMode_Source { get { return GetSource_(DataViewBase.EditorButtonShowModeProperty); } set { SetSource(DataViewBase.EditorButtonShowModeProperty, value); } }
        /// <summary>
        /// Gets or sets whether cell editors appear only when cells are active or whether they are visible for every cell at all times.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EditorShowMode")]
        [Category("Options Behavior")]
        public EditorShowMode EditorShowMode { get { return GetValue<EditorShowMode>(DataViewBase.EditorShowModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.EditorShowModeProperty, value); } }
        /// <summary>
        /// Source counterpart of EditorShowMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EditorShowMode")]
        [Category("Options Behavior")]
        public MarkupExtension EditorShowMode_Source { get { return GetSource_(DataViewBase.EditorShowModeProperty); } set { SetSource(DataViewBase.EditorShowModeProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether posting is performed immediately after a users edits grid cells.
        /// </summary>
        [Category("Options Copy")]
        [DXTypedStyleDescription(typeof(DataViewBase), "EnableImmediatePosting")]
        public bool EnableImmediatePosting { get { return GetValue<bool>(DataViewBase.EnableImmediatePostingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.EnableImmediatePostingProperty, value); } }
        /// <summary>
        /// Source counterpart of EnableImmediatePosting.
        /// </summary>
        [Category("Options Copy")]
        [DXTypedStyleDescription(typeof(DataViewBase), "EnableImmediatePosting")]
        public MarkupExtension EnableImmediatePosting_Source { get { return GetSource_(DataViewBase.EnableImmediatePostingProperty); } set { SetSource(DataViewBase.EnableImmediatePostingProperty, value); } }
        /// <summary>
        /// Gets or sets whether the currently selected row is highlighted. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EnableSelectedRowAppearance")]
        [Category("Appearance ")]
        public bool EnableSelectedRowAppearance { get { return GetValue<bool>(DataViewBase.EnableSelectedRowAppearanceProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.EnableSelectedRowAppearanceProperty, value); } }
        /// <summary>
        /// Source counterpart of EnableSelectedRowAppearance.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "EnableSelectedRowAppearance")]
        [Category("Appearance ")]
        public MarkupExtension EnableSelectedRowAppearance_Source { get { return GetSource_(DataViewBase.EnableSelectedRowAppearanceProperty); } set { SetSource(DataViewBase.EnableSelectedRowAppearanceProperty, value); } }
        /// <summary>
        /// Gets or sets whether pressing ENTER moves focus to the next column or into edit mode.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "EnterMoveNextColumn")]
        public bool EnterMoveNextColumn { get { return GetValue<bool>(DataViewBase.EnterMoveNextColumnProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.EnterMoveNextColumnProperty, value); } }
        /// <summary>
        /// Source counterpart of EnterMoveNextColumn.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "EnterMoveNextColumn")]
        public MarkupExtension EnterMoveNextColumn_Source { get { return GetSource_(DataViewBase.EnterMoveNextColumnProperty); } set { SetSource(DataViewBase.EnterMoveNextColumnProperty, value); } }
        /// <summary>
        /// Gets or sets whether exceptions that occur during the data binding operation are handled.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ErrorsWatchMode")]
        public ErrorsWatchMode ErrorsWatchMode { get { return GetValue<ErrorsWatchMode>(DataViewBase.ErrorsWatchModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ErrorsWatchModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ErrorsWatchMode. Like its value property, it is uncategorised.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ErrorsWatchMode")]
        public MarkupExtension ErrorsWatchMode_Source { get { return GetSource_(DataViewBase.ErrorsWatchModeProperty); } set { SetSource(DataViewBase.ErrorsWatchModeProperty, value); } }
        /// <summary>
        /// Gets or sets a control template for the extended Column Chooser shown by double-clicking the Column Chooser using touch. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ExtendedColumnChooserTemplate")]
        public ControlTemplate ExtendedColumnChooserTemplate { get { return GetValue<ControlTemplate>(DataViewBase.ExtendedColumnChooserTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ExtendedColumnChooserTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of ExtendedColumnChooserTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ExtendedColumnChooserTemplate")]
        [Category("Appearance ")]
        public MarkupExtension ExtendedColumnChooserTemplate_Source { get { return GetSource_(DataViewBase.ExtendedColumnChooserTemplateProperty); } set { SetSource(DataViewBase.ExtendedColumnChooserTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether the active selection shall be grayed out when the current View loses focus.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FadeSelectionOnLostFocus")]
        [Category("Options Behavior")]
        public bool FadeSelectionOnLostFocus { get { return GetValue<bool>(DataViewBase.FadeSelectionOnLostFocusProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FadeSelectionOnLostFocusProperty, value); } }
        /// <summary>
        /// Source counterpart of FadeSelectionOnLostFocus.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FadeSelectionOnLostFocus")]
        [Category("Options Behavior")]
        public MarkupExtension FadeSelectionOnLostFocus_Source { get { return GetSource_(DataViewBase.FadeSelectionOnLostFocusProperty); } set { SetSource(DataViewBase.FadeSelectionOnLostFocusProperty, value); } }
        /// <summary>
        /// Gets or sets whether to display filter operand type icons within the column headers in the Filter Editor.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FilterEditorShowOperandTypeIcon")]
        [Category("Options Filter")]
        public bool FilterEditorShowOperandTypeIcon { get { return GetValue<bool>(DataViewBase.FilterEditorShowOperandTypeIconProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FilterEditorShowOperandTypeIconProperty, value); } }
        /// <summary>
        /// Source counterpart of FilterEditorShowOperandTypeIcon.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FilterEditorShowOperandTypeIcon")]
        [Category("Options Filter")]
        public MarkupExtension FilterEditorShowOperandTypeIcon_Source { get { return GetSource_(DataViewBase.FilterEditorShowOperandTypeIconProperty); } set { SetSource(DataViewBase.FilterEditorShowOperandTypeIconProperty, value); } }
        /// <summary>
        /// Gets or sets the time interval between filter row editor changes and the occurrence of the filtering operation in milliseconds.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FilterRowDelay")]
        [Category("Options Filter")]
        public int FilterRowDelay { get { return GetValue<int>(DataViewBase.FilterRowDelayProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FilterRowDelayProperty, value); } }
        /// <summary>
        /// Source counterpart of FilterRowDelay. Per the summary the value is in milliseconds; for
        /// example, 500 delays filtering by half a second after the last edit.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FilterRowDelay")]
        [Category("Options Filter")]
        public MarkupExtension FilterRowDelay_Source { get { return GetSource_(DataViewBase.FilterRowDelayProperty); } set { SetSource(DataViewBase.FilterRowDelayProperty, value); } }
        /// <summary>
        /// Gets or sets the style applied to the panel containing the fixed total summaries. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FixedTotalSummaryElementStyle")]
        [Category("Appearance ")]
        public Style FixedTotalSummaryElementStyle { get { return GetValue<Style>(DataViewBase.FixedTotalSummaryElementStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FixedTotalSummaryElementStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of FixedTotalSummaryElementStyle.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FixedTotalSummaryElementStyle")]
        public MarkupExtension FixedTotalSummaryElementStyle_Source { get { return GetSource_(DataViewBase.FixedTotalSummaryElementStyleProperty); } set { SetSource(DataViewBase.FixedTotalSummaryElementStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of the focused cell border. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedCellBorderTemplate")]
        [Category("Appearance ")]
        public ControlTemplate FocusedCellBorderTemplate { get { return GetValue<ControlTemplate>(DataViewBase.FocusedCellBorderTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FocusedCellBorderTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of FocusedCellBorderTemplate.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedCellBorderTemplate")]
        public MarkupExtension FocusedCellBorderTemplate_Source { get { return GetSource_(DataViewBase.FocusedCellBorderTemplateProperty); } set { SetSource(DataViewBase.FocusedCellBorderTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of the focused group row border. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedGroupRowBorderTemplate")]
        public ControlTemplate FocusedGroupRowBorderTemplate { get { return GetValue<ControlTemplate>(DataViewBase.FocusedGroupRowBorderTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FocusedGroupRowBorderTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of FocusedGroupRowBorderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedGroupRowBorderTemplate")]
        [Category("Appearance ")]
        public MarkupExtension FocusedGroupRowBorderTemplate_Source { get { return GetSource_(DataViewBase.FocusedGroupRowBorderTemplateProperty); } set { SetSource(DataViewBase.FocusedGroupRowBorderTemplateProperty, value); } }
        /// <summary>
        /// Obsolete and hidden. It holds the focused row object itself, typed as object. It is
        /// paired with FocusedRowHandle, which holds an int handle instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.SelectedItem/DataControlBase.CurrentItem property instead")]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRow")]
        [Category("Data")]
        public object FocusedRow { get { return GetValue<object>(DataViewBase.FocusedRowProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FocusedRowProperty, value); } }
        /// <summary>
        /// Obsolete source counterpart of FocusedRow.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRow")]
        [Category("Data")]
        [Browsable(false)]
        [Obsolete("Use the DataControlBase.SelectedItem/DataControlBase.CurrentItem property instead")]
        public MarkupExtension FocusedRow_Source { get { return GetSource_(DataViewBase.FocusedRowProperty); } set { SetSource(DataViewBase.FocusedRowProperty, value); } }
        /// <summary>
        /// Int row handle, hidden from the property grid. It is a separate dependency property from
        /// FocusedRow, and the two are set independently here.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRowHandle")]
        public int FocusedRowHandle { get { return GetValue<int>(DataViewBase.FocusedRowHandleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FocusedRowHandleProperty, value); } }
        /// <summary>
        /// Source counterpart of FocusedRowHandle.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRowHandle")]
        public MarkupExtension FocusedRowHandle_Source { get { return GetSource_(DataViewBase.FocusedRowHandleProperty); } set { SetSource(DataViewBase.FocusedRowHandleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of the total summary area. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FooterTemplate")]
        public DataTemplate FooterTemplate { get { return GetValue<DataTemplate>(DataViewBase.FooterTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.FooterTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of FooterTemplate.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FooterTemplate")]
        public MarkupExtension FooterTemplate_Source { get { return GetSource_(DataViewBase.FooterTemplateProperty); } set { SetSource(DataViewBase.FooterTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets the data to be displayed in the View's Header.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "Header")]
        public object Header { get { return GetValue<object>(DataViewBase.HeaderProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.HeaderProperty, value); } }
        /// <summary>
        /// Source counterpart of Header. It is typed as object, like the value property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "Header")]
        [Category("Appearance ")]
        public MarkupExtension Header_Source { get { return GetSource_(DataViewBase.HeaderProperty); } set { SetSource(DataViewBase.HeaderProperty, value); } }
        /// <summary>
        /// Gets or sets the horizontal alignment mode for the View's Header, relative to any assigned LeftHeaderTemplate and RightHeaderTemplate content. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderHorizontalAlignment")]
        public HorizontalAlignment HeaderHorizontalAlignment { get { return GetValue<HorizontalAlignment>(DataViewBase.HeaderHorizontalAlignmentProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.HeaderHorizontalAlignmentProperty, value); } }
        /// <summary>
        /// Source counterpart of HeaderHorizontalAlignment. It uses the WPF HorizontalAlignment
        /// enum.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderHorizontalAlignment")]
        [Category("Appearance ")]
        public MarkupExtension HeaderHorizontalAlignment_Source { get { return GetSource_(DataViewBase.HeaderHorizontalAlignmentProperty); } set { SetSource(DataViewBase.HeaderHorizontalAlignmentProperty, value); } }
        /// <summary>
        /// Gets or sets whether the HeaderPanel is located above or below the View. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderPosition")]
        [Category("Appearance ")]
        public HeaderPosition HeaderPosition { get { return GetValue<HeaderPosition>(DataViewBase.HeaderPositionProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.HeaderPositionProperty, value); } }
        /// <summary>
        /// Source counterpart of HeaderPosition.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderPosition")]
        [Category("Appearance ")]
        public MarkupExtension HeaderPosition_Source { get { return GetSource_(DataViewBase.HeaderPositionProperty); } set { SetSource(DataViewBase.HeaderPositionProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the visual representation of the Header, relative to any assigned LeftHeaderTemplate and RightHeaderTemplate content. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderTemplate")]
        public DataTemplate HeaderTemplate { get { return GetValue<DataTemplate>(DataViewBase.HeaderTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.HeaderTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of HeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "HeaderTemplate")]
        [Category("Appearance ")]
        public MarkupExtension HeaderTemplate_Source { get { return GetSource_(DataViewBase.HeaderTemplateProperty); } set { SetSource(DataViewBase.HeaderTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets the time interval after which search data is cleared.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IncrementalSearchClearDelay")]
        public int? IncrementalSearchClearDelay { get { return GetValue<int?>(DataViewBase.IncrementalSearchClearDelayProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IncrementalSearchClearDelayProperty, value); } }
        /// <summary>
        /// Source counterpart of IncrementalSearchClearDelay. The value property is int?, so null
        /// is a legal value distinct from 0, and the getter must read it as int? to keep that
        /// distinction.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IncrementalSearchClearDelay")]
        public MarkupExtension IncrementalSearchClearDelay_Source { get { return GetSource_(DataViewBase.IncrementalSearchClearDelayProperty); } set { SetSource(DataViewBase.IncrementalSearchClearDelayProperty, value); } }
        /// <summary>
        /// Gets or sets if and when incremental search is performed.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IncrementalSearchMode")]
        public IncrementalSearchMode IncrementalSearchMode { get { return GetValue<IncrementalSearchMode>(DataViewBase.IncrementalSearchModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IncrementalSearchModeProperty, value); } }
        /// <summary>
        /// Source counterpart of IncrementalSearchMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IncrementalSearchMode")]
        public MarkupExtension IncrementalSearchMode_Source { get { return GetSource_(DataViewBase.IncrementalSearchModeProperty); } set { SetSource(DataViewBase.IncrementalSearchModeProperty, value); } }
        /// <summary>
        /// Gets a value indicating whether or not the Column Chooser is currently displayed on the screen. This is a dependency property.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsColumnChooserVisible")]
        public bool IsColumnChooserVisible { get { return GetValue<bool>(DataViewBase.IsColumnChooserVisibleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsColumnChooserVisibleProperty, value); } }
        /// <summary>
        /// Source counterpart of IsColumnChooserVisible. The summary describes a read-only state,
        /// yet this wrapper exposes a setter that passes straight through to SetSource.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsColumnChooserVisible")]
        public MarkupExtension IsColumnChooserVisible_Source { get { return GetSource_(DataViewBase.IsColumnChooserVisibleProperty); } set { SetSource(DataViewBase.IsColumnChooserVisibleProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether a context menu can appear on the column header line.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsColumnMenuEnabled")]
        public bool IsColumnMenuEnabled { get { return GetValue<bool>(DataViewBase.IsColumnMenuEnabledProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsColumnMenuEnabledProperty, value); } }
        /// <summary>
        /// Source counterpart of IsColumnMenuEnabled.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IsColumnMenuEnabled")]
        [Category("Options Behavior")]
        public MarkupExtension IsColumnMenuEnabled_Source { get { return GetSource_(DataViewBase.IsColumnMenuEnabledProperty); } set { SetSource(DataViewBase.IsColumnMenuEnabledProperty, value); } }
        /// <summary>
        /// Gets or sets whether vertical scrolling is frame-based or pixel-based.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsDeferredScrolling")]
        public bool IsDeferredScrolling { get { return GetValue<bool>(DataViewBase.IsDeferredScrollingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsDeferredScrollingProperty, value); } }
        /// <summary>
        /// Source counterpart of IsDeferredScrolling.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IsDeferredScrolling")]
        [Category("Options Behavior")]
        public MarkupExtension IsDeferredScrolling_Source { get { return GetSource_(DataViewBase.IsDeferredScrollingProperty); } set { SetSource(DataViewBase.IsDeferredScrollingProperty, value); } }
        /// <summary>
        /// Gets or sets whether the popup cell menu can appear when pressing the context menu key.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsRowCellMenuEnabled")]
        public bool IsRowCellMenuEnabled { get { return GetValue<bool>(DataViewBase.IsRowCellMenuEnabledProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsRowCellMenuEnabledProperty, value); } }
        /// <summary>
        /// Source counterpart of IsRowCellMenuEnabled.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsRowCellMenuEnabled")]
        public MarkupExtension IsRowCellMenuEnabled_Source { get { return GetSource_(DataViewBase.IsRowCellMenuEnabledProperty); } set { SetSource(DataViewBase.IsRowCellMenuEnabledProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether the grid control’s focusing and selection operations are synchronized with the CurrentItem and SelectedItem properties.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IsSynchronizedWithCurrentItem")]
        [Category("Appearance ")]
        public bool IsSynchronizedWithCurrentItem { get { return GetValue<bool>(DataViewBase.IsSynchronizedWithCurrentItemProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsSynchronizedWithCurrentItemProperty, value); } }
        /// <summary>
        /// Source counterpart of IsSynchronizedWithCurrentItem.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IsSynchronizedWithCurrentItem")]
        [Category("Appearance ")]
        public MarkupExtension IsSynchronizedWithCurrentItem_Source { get { return GetSource_(DataViewBase.IsSynchronizedWithCurrentItemProperty); } set { SetSource(DataViewBase.IsSynchronizedWithCurrentItemProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether the total summary shortcut menu can be invoked by right-clicking the panel with the total summary.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsTotalSummaryMenuEnabled")]
        public bool IsTotalSummaryMenuEnabled { get { return GetValue<bool>(DataViewBase.IsTotalSummaryMenuEnabledProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsTotalSummaryMenuEnabledProperty, value); } }
        /// <summary>
        /// Source counterpart of IsTotalSummaryMenuEnabled.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "IsTotalSummaryMenuEnabled")]
        [Category("Options Behavior")]
        public MarkupExtension IsTotalSummaryMenuEnabled_Source { get { return GetSource_(DataViewBase.IsTotalSummaryMenuEnabledProperty); } set { SetSource(DataViewBase.IsTotalSummaryMenuEnabledProperty, value); } }
        /// <summary>
        /// Gets or sets whether the Data Grid displays row-specific error messages and underlines cell editors with a red rectangle in case data source related errors are detected.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ItemsSourceErrorInfoShowMode")]
        public ItemsSourceErrorInfoShowMode ItemsSourceErrorInfoShowMode { get { return GetValue<ItemsSourceErrorInfoShowMode>(DataViewBase.ItemsSourceErrorInfoShowModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ItemsSourceErrorInfoShowModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ItemsSourceErrorInfoShowMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ItemsSourceErrorInfoShowMode")]
        [Category("Options Behavior")]
        public MarkupExtension ItemsSourceErrorInfoShowMode_Source { get { return GetSource_(DataViewBase.ItemsSourceErrorInfoShowModeProperty); } set { SetSource(DataViewBase.ItemsSourceErrorInfoShowModeProperty, value); } }
        /// <summary>
        /// Gets or sets the grid control’s navigation style.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "NavigationStyle")]
        public GridViewNavigationStyle NavigationStyle { get { return GetValue<GridViewNavigationStyle>(DataViewBase.NavigationStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.NavigationStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of NavigationStyle. It is typed by the GridViewNavigationStyle enum.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "NavigationStyle")]
        public MarkupExtension NavigationStyle_Source { get { return GetSource_(DataViewBase.NavigationStyleProperty); } set { SetSource(DataViewBase.NavigationStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the style to apply to cells in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintCellStyle")]
        [Category("Appearance Print")]
        public Style PrintCellStyle { get { return GetValue<Style>(DataViewBase.PrintCellStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintCellStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintCellStyle. Print members use the "Appearance Print" and
        /// "Options Print" categories, which have no trailing space, unlike "Appearance ".
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintCellStyle")]
        [Category("Appearance Print")]
        public MarkupExtension PrintCellStyle_Source { get { return GetSource_(DataViewBase.PrintCellStyleProperty); } set { SetSource(DataViewBase.PrintCellStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template to apply to fixed total summary items in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedFooterTemplate")]
        [Category("Appearance Print")]
        public DataTemplate PrintFixedFooterTemplate { get { return GetValue<DataTemplate>(DataViewBase.PrintFixedFooterTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintFixedFooterTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintFixedFooterTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedFooterTemplate")]
        [Category("Appearance Print")]
        public MarkupExtension PrintFixedFooterTemplate_Source { get { return GetSource_(DataViewBase.PrintFixedFooterTemplateProperty); } set { SetSource(DataViewBase.PrintFixedFooterTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets whether to print fixed total summaries in Footers in the printed version.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedTotalSummary")]
        [Category("Options Print")]
        public bool PrintFixedTotalSummary { get { return GetValue<bool>(DataViewBase.PrintFixedTotalSummaryProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintFixedTotalSummaryProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintFixedTotalSummary.
        /// </summary>
        [Category("Options Print")]
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedTotalSummary")]
        public MarkupExtension PrintFixedTotalSummary_Source { get { return GetSource_(DataViewBase.PrintFixedTotalSummaryProperty); } set { SetSource(DataViewBase.PrintFixedTotalSummaryProperty, value); } }
        /// <summary>
        /// Gets or sets the style to apply to fixed total summaries in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedTotalSummaryStyle")]
        [Category("Appearance Print")]
        public Style PrintFixedTotalSummaryStyle { get { return GetValue<Style>(DataViewBase.PrintFixedTotalSummaryStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintFixedTotalSummaryStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintFixedTotalSummaryStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFixedTotalSummaryStyle")]
        [Category("Appearance Print")]
        public MarkupExtension PrintFixedTotalSummaryStyle_Source { get { return GetSource_(DataViewBase.PrintFixedTotalSummaryStyleProperty); } set { SetSource(DataViewBase.PrintFixedTotalSummaryStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template to apply to footers in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFooterTemplate")]
        [Category("Appearance Print")]
        public DataTemplate PrintFooterTemplate { get { return GetValue<DataTemplate>(DataViewBase.PrintFooterTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintFooterTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintFooterTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintFooterTemplate")]
        [Category("Appearance Print")]
        public MarkupExtension PrintFooterTemplate_Source { get { return GetSource_(DataViewBase.PrintFooterTemplateProperty); } set { SetSource(DataViewBase.PrintFooterTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets the template to apply to headers in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintHeaderTemplate")]
        [Category("Appearance Print")]
        public DataTemplate PrintHeaderTemplate { get { return GetValue<DataTemplate>(DataViewBase.PrintHeaderTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintHeaderTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintHeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintHeaderTemplate")]
        [Category("Appearance Print")]
        public MarkupExtension PrintHeaderTemplate_Source { get { return GetSource_(DataViewBase.PrintHeaderTemplateProperty); } set { SetSource(DataViewBase.PrintHeaderTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets the style to apply to indents in the printed version. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintRowIndentStyle")]
        [Category("Appearance Print")]
        public Style PrintRowIndentStyle { get { return GetValue<Style>(DataViewBase.PrintRowIndentStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintRowIndentStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintRowIndentStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintRowIndentStyle")]
        [Category("Appearance Print")]
        public MarkupExtension PrintRowIndentStyle_Source { get { return GetSource_(DataViewBase.PrintRowIndentStyleProperty); } set { SetSource(DataViewBase.PrintRowIndentStyleProperty, value); } }
        /// <summary>
        /// Gets or sets whether the printed version displays only selected rows.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintSelectedRowsOnly")]
        [Category("Options Print")]
        public bool PrintSelectedRowsOnly { get { return GetValue<bool>(DataViewBase.PrintSelectedRowsOnlyProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintSelectedRowsOnlyProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintSelectedRowsOnly.
        /// </summary>
        [Category("Options Print")]
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintSelectedRowsOnly")]
        public MarkupExtension PrintSelectedRowsOnly_Source { get { return GetSource_(DataViewBase.PrintSelectedRowsOnlyProperty); } set { SetSource(DataViewBase.PrintSelectedRowsOnlyProperty, value); } }
        /// <summary>
        /// Gets or sets whether to print total summaries in Footers in the printed version.
        /// </summary>
        [Category("Options Print")]
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintTotalSummary")]
        public bool PrintTotalSummary { get { return GetValue<bool>(DataViewBase.PrintTotalSummaryProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintTotalSummaryProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintTotalSummary.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintTotalSummary")]
        [Category("Options Print")]
        public MarkupExtension PrintTotalSummary_Source { get { return GetSource_(DataViewBase.PrintTotalSummaryProperty); } set { SetSource(DataViewBase.PrintTotalSummaryProperty, value); } }
        /// <summary>
        /// Gets or sets the style to apply to total summary items in the printed version. This is a dependency property.
        /// </summary>
        [Category("Appearance Print")]
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintTotalSummaryStyle")]
        public Style PrintTotalSummaryStyle { get { return GetValue<Style>(DataViewBase.PrintTotalSummaryStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.PrintTotalSummaryStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of PrintTotalSummaryStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "PrintTotalSummaryStyle")]
        [Category("Appearance Print")]
        public MarkupExtension PrintTotalSummaryStyle_Source { get { return GetSource_(DataViewBase.PrintTotalSummaryStyleProperty); } set { SetSource(DataViewBase.PrintTotalSummaryStyleProperty, value); } }
        /// <summary>
        /// Gets or sets a pre-defined row animation that should be played back to animate the Data Grid control’s row operations.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "RowAnimationKind")]
        public RowAnimationKind RowAnimationKind { get { return GetValue<RowAnimationKind>(DataViewBase.RowAnimationKindProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.RowAnimationKindProperty, value); } }
        /// <summary>
        /// Source counterpart of RowAnimationKind.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RowAnimationKind")]
        [Category("Appearance ")]
        public MarkupExtension RowAnimationKind_Source { get { return GetSource_(DataViewBase.RowAnimationKindProperty); } set { SetSource(DataViewBase.RowAnimationKindProperty, value); } }
        /// <summary>
        /// Gets or sets the duration of the animation that is played when a row operation is animated.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "RowOpacityAnimationDuration")]
        public Duration RowOpacityAnimationDuration { get { return GetValue<Duration>(DataViewBase.RowOpacityAnimationDurationProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.RowOpacityAnimationDurationProperty, value); } }
        /// <summary>
        /// Source counterpart of RowOpacityAnimationDuration. The value is a WPF Duration, which
        /// can also be Automatic or Forever rather than a fixed time span.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RowOpacityAnimationDuration")]
        [Category("Appearance ")]
        public MarkupExtension RowOpacityAnimationDuration_Source { get { return GetSource_(DataViewBase.RowOpacityAnimationDurationProperty); } set { SetSource(DataViewBase.RowOpacityAnimationDurationProperty, value); } }
        /// <summary>
        /// Gets the mechanism that allows accessing runtime strings used by the grid control.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RuntimeLocalizationStrings")]
        [Category("Appearance ")]
        public GridRuntimeStringCollection RuntimeLocalizationStrings { get { return GetValue<GridRuntimeStringCollection>(DataViewBase.RuntimeLocalizationStringsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.RuntimeLocalizationStringsProperty, value); } }
        /// <summary>
        /// Source counterpart of RuntimeLocalizationStrings. The summary says "Gets", but both this
        /// wrapper and the value property expose setters.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RuntimeLocalizationStrings")]
        [Category("Appearance ")]
        public MarkupExtension RuntimeLocalizationStrings_Source { get { return GetSource_(DataViewBase.RuntimeLocalizationStringsProperty); } set { SetSource(DataViewBase.RuntimeLocalizationStringsProperty, value); } }
        /// <summary>
        /// Gets or sets how rows are scrolled when the mouse wheel is rotated.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ScrollingMode")]
        [Category("Options Behavior")]
        public ScrollingMode ScrollingMode { get { return GetValue<ScrollingMode>(DataViewBase.ScrollingModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ScrollingModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ScrollingMode.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ScrollingMode")]
        public MarkupExtension ScrollingMode_Source { get { return GetSource_(DataViewBase.ScrollingModeProperty); } set { SetSource(DataViewBase.ScrollingModeProperty, value); } }
        /// <summary>
        /// Gets or sets the offset used to scroll grid by the unit when the mouse wheel is rotated with "Ctrl" key pressed.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ScrollStep")]
        [Category("Options Behavior")]
        public int ScrollStep { get { return GetValue<int>(DataViewBase.ScrollStepProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ScrollStepProperty, value); } }
        /// <summary>
        /// Source counterpart of ScrollStep.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ScrollStep")]
        public MarkupExtension ScrollStep_Source { get { return GetSource_(DataViewBase.ScrollStepProperty); } set { SetSource(DataViewBase.ScrollStepProperty, value); } }
        /// <summary>
        /// Gets or sets a string value specifying column IDs that identify columns, whose data is searched with the Find Panel.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchColumns")]
        [Category("Search Panel")]
        public string SearchColumns { get { return GetValue<string>(DataViewBase.SearchColumnsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchColumnsProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchColumns. The column list is held as a single string, not a
        /// collection.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchColumns")]
        [Category("Search Panel")]
        public MarkupExtension SearchColumns_Source { get { return GetSource_(DataViewBase.SearchColumnsProperty); } set { SetSource(DataViewBase.SearchColumnsProperty, value); } }
        /// <summary>
        /// Gets the Search control displayed within the Find panel. This is a dependency property.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchControl")]
        [Category("Search Panel")]
        public SearchControl SearchControl { get { return GetValue<SearchControl>(DataViewBase.SearchControlProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchControlProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchControl. It is hidden from the property grid like the value
        /// property.
        /// </summary>
        [Browsable(false)]
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchControl")]
        public MarkupExtension SearchControl_Source { get { return GetSource_(DataViewBase.SearchControlProperty); } set { SetSource(DataViewBase.SearchControlProperty, value); } }
        /// <summary>
        /// Gets or sets the delay in milliseconds between search panel changes and the occurrence of a search operation.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchDelay")]
        public int SearchDelay { get { return GetValue<int>(DataViewBase.SearchDelayProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchDelayProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchDelay. Per the summary the value is in milliseconds; for
        /// example, 1000 waits one second after the last change.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchDelay")]
        [Category("Search Panel")]
        public MarkupExtension SearchDelay_Source { get { return GetSource_(DataViewBase.SearchDelayProperty); } set { SetSource(DataViewBase.SearchDelayProperty, value); } }
        /// <summary>
        /// Has no summary. It is grouped with the search panel options and read as bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelAllowFilter")]
        [Category("Search Panel")]
        public bool SearchPanelAllowFilter { get { return GetValue<bool>(DataViewBase.SearchPanelAllowFilterProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelAllowFilterProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelAllowFilter.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelAllowFilter")]
        [Category("Search Panel")]
        public MarkupExtension SearchPanelAllowFilter_Source { get { return GetSource_(DataViewBase.SearchPanelAllowFilterProperty); } set { SetSource(DataViewBase.SearchPanelAllowFilterProperty, value); } }
        /// <summary>
        /// Gets or sets whether to clear the search text when you close the search panel. This is a dependency property.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelClearOnClose")]
        public bool SearchPanelClearOnClose { get { return GetValue<bool>(DataViewBase.SearchPanelClearOnCloseProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelClearOnCloseProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelClearOnClose.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelClearOnClose")]
        [Category("Search Panel")]
        public MarkupExtension SearchPanelClearOnClose_Source { get { return GetSource_(DataViewBase.SearchPanelClearOnCloseProperty); } set { SetSource(DataViewBase.SearchPanelClearOnCloseProperty, value); } }
        /// <summary>
        /// Typed by CriteriaOperatorType from the imported DevExpress.Data.Filtering namespace.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelCriteriaOperatorType")]
        public CriteriaOperatorType SearchPanelCriteriaOperatorType { get { return GetValue<CriteriaOperatorType>(DataViewBase.SearchPanelCriteriaOperatorTypeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelCriteriaOperatorTypeProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelCriteriaOperatorType.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelCriteriaOperatorType")]
        public MarkupExtension SearchPanelCriteriaOperatorType_Source { get { return GetSource_(DataViewBase.SearchPanelCriteriaOperatorTypeProperty); } set { SetSource(DataViewBase.SearchPanelCriteriaOperatorTypeProperty, value); } }
        /// <summary>
        /// Typed by the FilterCondition enum.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelFindFilter")]
        public FilterCondition SearchPanelFindFilter { get { return GetValue<FilterCondition>(DataViewBase.SearchPanelFindFilterProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelFindFilterProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelFindFilter.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelFindFilter")]
        [Category("Search Panel")]
        public MarkupExtension SearchPanelFindFilter_Source { get { return GetSource_(DataViewBase.SearchPanelFindFilterProperty); } set { SetSource(DataViewBase.SearchPanelFindFilterProperty, value); } }
        /// <summary>
        /// Gets or sets whether to search for all or a part of the data in column rows.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelFindMode")]
        public FindMode SearchPanelFindMode { get { return GetValue<FindMode>(DataViewBase.SearchPanelFindModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelFindModeProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelFindMode.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelFindMode")]
        public MarkupExtension SearchPanelFindMode_Source { get { return GetSource_(DataViewBase.SearchPanelFindModeProperty); } set { SetSource(DataViewBase.SearchPanelFindModeProperty, value); } }
        /// <summary>
        /// Gets or sets whether result items are highlighted in rows and column headers, when the Find Panel search is performed. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelHighlightResults")]
        [Category("Search Panel")]
        public bool SearchPanelHighlightResults { get { return GetValue<bool>(DataViewBase.SearchPanelHighlightResultsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelHighlightResultsProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelHighlightResults.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelHighlightResults")]
        [Category("Search Panel")]
        public MarkupExtension SearchPanelHighlightResults_Source { get { return GetSource_(DataViewBase.SearchPanelHighlightResultsProperty); } set { SetSource(DataViewBase.SearchPanelHighlightResultsProperty, value); } }
        /// <summary>
        /// Gets or sets the horizontal alignment of the search panel.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelHorizontalAlignment")]
        public HorizontalAlignment SearchPanelHorizontalAlignment { get { return GetValue<HorizontalAlignment>(DataViewBase.SearchPanelHorizontalAlignmentProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelHorizontalAlignmentProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelHorizontalAlignment.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelHorizontalAlignment")]
        [Category("Search Panel")]
        public MarkupExtension SearchPanelHorizontalAlignment_Source { get { return GetSource_(DataViewBase.SearchPanelHorizontalAlignmentProperty); } set { SetSource(DataViewBase.SearchPanelHorizontalAlignmentProperty, value); } }
        /// <summary>
        /// Nullable bool, so it has three states: true, false and null. The getter must read it as
        /// bool? so that null is not lost.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelImmediateMRUPopup")]
        public bool? SearchPanelImmediateMRUPopup { get { return GetValue<bool?>(DataViewBase.SearchPanelImmediateMRUPopupProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelImmediateMRUPopupProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelImmediateMRUPopup.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelImmediateMRUPopup")]
        public MarkupExtension SearchPanelImmediateMRUPopup_Source { get { return GetSource_(DataViewBase.SearchPanelImmediateMRUPopupProperty); } set { SetSource(DataViewBase.SearchPanelImmediateMRUPopupProperty, value); } }
        /// <summary>
        /// Gets or sets the value displayed within the Find Panel when it is empty. This is a dependency property.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelNullText")]
        public string SearchPanelNullText { get { return GetValue<string>(DataViewBase.SearchPanelNullTextProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchPanelNullTextProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchPanelNullText.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchPanelNullText")]
        public MarkupExtension SearchPanelNullText_Source { get { return GetSource_(DataViewBase.SearchPanelNullTextProperty); } set { SetSource(DataViewBase.SearchPanelNullTextProperty, value); } }
        /// <summary>
        /// Gets or sets the search string.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchString")]
        public string SearchString { get { return GetValue<string>(DataViewBase.SearchStringProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SearchStringProperty, value); } }
        /// <summary>
        /// Source counterpart of SearchString. Binding it here through a markup extension is how
        /// the search text can follow a view model value.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SearchString")]
        public MarkupExtension SearchString_Source { get { return GetSource_(DataViewBase.SearchStringProperty); } set { SetSource(DataViewBase.SearchStringProperty, value); } }
        /// <summary>
        /// Specifies a custom collection that contains currently selected rows.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.SelectedItems property instead")]
        [Category("Options Selection")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SelectedRowsSource")]
        [Browsable(false)]
        public IList SelectedRowsSource { get { return GetValue<IList>(DataViewBase.SelectedRowsSourceProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SelectedRowsSourceProperty, value); } }
        /// <summary>
        /// Obsolete source counterpart of SelectedRowsSource. It is hidden in the same way as the
        /// value property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SelectedRowsSource")]
        [Category("Options Selection")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.SelectedItems property instead")]
        [Browsable(false)]
        public MarkupExtension SelectedRowsSource_Source { get { return GetSource_(DataViewBase.SelectedRowsSourceProperty); } set { SetSource(DataViewBase.SelectedRowsSourceProperty, value); } }
        /// <summary>
        /// Gets or sets the Style that is applied to the selection rectangle.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SelectionRectangleStyle")]
        public Style SelectionRectangleStyle { get { return GetValue<Style>(DataViewBase.SelectionRectangleStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SelectionRectangleStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of SelectionRectangleStyle. It is used together with
        /// ShowSelectionRectangle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SelectionRectangleStyle")]
        [Category("Appearance ")]
        public MarkupExtension SelectionRectangleStyle_Source { get { return GetSource_(DataViewBase.SelectionRectangleStyleProperty); } set { SetSource(DataViewBase.SelectionRectangleStyleProperty, value); } }
        /// <summary>
        /// Gets or sets whether column headers are shown. This is a dependency property.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowColumnHeaders")]
        public bool ShowColumnHeaders { get { return GetValue<bool>(DataViewBase.ShowColumnHeadersProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowColumnHeadersProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowColumnHeaders.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowColumnHeaders")]
        public MarkupExtension ShowColumnHeaders_Source { get { return GetSource_(DataViewBase.ShowColumnHeadersProperty); } set { SetSource(DataViewBase.ShowColumnHeadersProperty, value); } }
        /// <summary>
        /// Gets or sets a value specifying whether a drag-drop hint automatically appears during drag-and-drop operations.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowDragDropHint")]
        public bool ShowDragDropHint { get { return GetValue<bool>(DataViewBase.ShowDragDropHintProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowDragDropHintProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowDragDropHint.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowDragDropHint")]
        public MarkupExtension ShowDragDropHint_Source { get { return GetSource_(DataViewBase.ShowDragDropHintProperty); } set { SetSource(DataViewBase.ShowDragDropHintProperty, value); } }
        /// <summary>
        /// Specifies how the View's filter panel is shown.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFilterPanelMode")]
        public ShowFilterPanelMode ShowFilterPanelMode { get { return GetValue<ShowFilterPanelMode>(DataViewBase.ShowFilterPanelModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowFilterPanelModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowFilterPanelMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFilterPanelMode")]
        [Category("Options View")]
        public MarkupExtension ShowFilterPanelMode_Source { get { return GetSource_(DataViewBase.ShowFilterPanelModeProperty); } set { SetSource(DataViewBase.ShowFilterPanelModeProperty, value); } }
        /// <summary>
        /// Gets or sets whether fixed total summaries are shown. This is a dependency property.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFixedTotalSummary")]
        public bool ShowFixedTotalSummary { get { return GetValue<bool>(DataViewBase.ShowFixedTotalSummaryProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowFixedTotalSummaryProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowFixedTotalSummary.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFixedTotalSummary")]
        public MarkupExtension ShowFixedTotalSummary_Source { get { return GetSource_(DataViewBase.ShowFixedTotalSummaryProperty); } set { SetSource(DataViewBase.ShowFixedTotalSummaryProperty, value); } }
        /// <summary>
        /// Gets or sets whether the row that contains the current cell is highlighted. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFocusedRectangle")]
        [Category("Appearance ")]
        public bool ShowFocusedRectangle { get { return GetValue<bool>(DataViewBase.ShowFocusedRectangleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowFocusedRectangleProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowFocusedRectangle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFocusedRectangle")]
        [Category("Appearance ")]
        public MarkupExtension ShowFocusedRectangle_Source { get { return GetSource_(DataViewBase.ShowFocusedRectangleProperty); } set { SetSource(DataViewBase.ShowFocusedRectangleProperty, value); } }
        /// <summary>
        /// Gets or sets whether to display the Close button within the Find Panel.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelCloseButton")]
        public bool ShowSearchPanelCloseButton { get { return GetValue<bool>(DataViewBase.ShowSearchPanelCloseButtonProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSearchPanelCloseButtonProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSearchPanelCloseButton.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelCloseButton")]
        [Category("Search Panel")]
        public MarkupExtension ShowSearchPanelCloseButton_Source { get { return GetSource_(DataViewBase.ShowSearchPanelCloseButtonProperty); } set { SetSource(DataViewBase.ShowSearchPanelCloseButtonProperty, value); } }
        /// <summary>
        /// Gets or sets whether to display the Find button within the Find Panel.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelFindButton")]
        public bool ShowSearchPanelFindButton { get { return GetValue<bool>(DataViewBase.ShowSearchPanelFindButtonProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSearchPanelFindButtonProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSearchPanelFindButton.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelFindButton")]
        public MarkupExtension ShowSearchPanelFindButton_Source { get { return GetSource_(DataViewBase.ShowSearchPanelFindButtonProperty); } set { SetSource(DataViewBase.ShowSearchPanelFindButtonProperty, value); } }
        /// <summary>
        /// Gets or sets a value specifying whether the search text editor (Find Panel) is displayed in the current View.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelMode")]
        [Category("Search Panel")]
        public ShowSearchPanelMode ShowSearchPanelMode { get { return GetValue<ShowSearchPanelMode>(DataViewBase.ShowSearchPanelModeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSearchPanelModeProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSearchPanelMode.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelMode")]
        public MarkupExtension ShowSearchPanelMode_Source { get { return GetSource_(DataViewBase.ShowSearchPanelModeProperty); } set { SetSource(DataViewBase.ShowSearchPanelModeProperty, value); } }
        /// <summary>
        /// Gets or sets whether to display the Most Recently Used items button in the search panel.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelMRUButton")]
        public bool ShowSearchPanelMRUButton { get { return GetValue<bool>(DataViewBase.ShowSearchPanelMRUButtonProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSearchPanelMRUButtonProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSearchPanelMRUButton.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelMRUButton")]
        [Category("Search Panel")]
        public MarkupExtension ShowSearchPanelMRUButton_Source { get { return GetSource_(DataViewBase.ShowSearchPanelMRUButtonProperty); } set { SetSource(DataViewBase.ShowSearchPanelMRUButtonProperty, value); } }
        /// <summary>
        /// Gets or sets whether to show the navigation buttons in the search editor.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelNavigationButtons")]
        public bool ShowSearchPanelNavigationButtons { get { return GetValue<bool>(DataViewBase.ShowSearchPanelNavigationButtonsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSearchPanelNavigationButtonsProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSearchPanelNavigationButtons.
        /// </summary>
        [Category("Search Panel")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSearchPanelNavigationButtons")]
        public MarkupExtension ShowSearchPanelNavigationButtons_Source { get { return GetSource_(DataViewBase.ShowSearchPanelNavigationButtonsProperty); } set { SetSource(DataViewBase.ShowSearchPanelNavigationButtonsProperty, value); } }
        /// <summary>
        /// Gets or sets whether a rectangle is displayed around cells, whose rows are selected. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSelectionRectangle")]
        public bool ShowSelectionRectangle { get { return GetValue<bool>(DataViewBase.ShowSelectionRectangleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowSelectionRectangleProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowSelectionRectangle.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowSelectionRectangle")]
        public MarkupExtension ShowSelectionRectangle_Source { get { return GetSource_(DataViewBase.ShowSelectionRectangleProperty); } set { SetSource(DataViewBase.ShowSelectionRectangleProperty, value); } }
        /// <summary>
        /// Gets or sets whether to show detailed target info during drag-and-drop of columns between columns and the ColumnHeader area at run time.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowTargetInfoInDragDropHint")]
        public bool ShowTargetInfoInDragDropHint { get { return GetValue<bool>(DataViewBase.ShowTargetInfoInDragDropHintProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowTargetInfoInDragDropHintProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowTargetInfoInDragDropHint.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowTargetInfoInDragDropHint")]
        public MarkupExtension ShowTargetInfoInDragDropHint_Source { get { return GetSource_(DataViewBase.ShowTargetInfoInDragDropHintProperty); } set { SetSource(DataViewBase.ShowTargetInfoInDragDropHintProperty, value); } }
        /// <summary>
        /// Gets or sets whether total summaries are shown. This is a dependency property.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowTotalSummary")]
        public bool ShowTotalSummary { get { return GetValue<bool>(DataViewBase.ShowTotalSummaryProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowTotalSummaryProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowTotalSummary.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowTotalSummary")]
        public MarkupExtension ShowTotalSummary_Source { get { return GetSource_(DataViewBase.ShowTotalSummaryProperty); } set { SetSource(DataViewBase.ShowTotalSummaryProperty, value); } }
        /// <summary>
        /// Has no summary. It is grouped under Options Behavior next to the other validation
        /// attribute option, AllowCommitOnValidationAttributeError.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowValidationAttributeErrors")]
        public bool ShowValidationAttributeErrors { get { return GetValue<bool>(DataViewBase.ShowValidationAttributeErrorsProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ShowValidationAttributeErrorsProperty, value); } }
        /// <summary>
        /// Source counterpart of ShowValidationAttributeErrors.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowValidationAttributeErrors")]
        public MarkupExtension ShowValidationAttributeErrors_Source { get { return GetSource_(DataViewBase.ShowValidationAttributeErrorsProperty); } set { SetSource(DataViewBase.ShowValidationAttributeErrorsProperty, value); } }
        /// <summary>
        /// Gets or sets whether empty values are ignored when calculating total summaries.
        /// </summary>
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(DataViewBase), "SummariesIgnoreNullValues")]
        public bool SummariesIgnoreNullValues { get { return GetValue<bool>(DataViewBase.SummariesIgnoreNullValuesProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.SummariesIgnoreNullValuesProperty, value); } }
        /// <summary>
        /// Source counterpart of SummariesIgnoreNullValues.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "SummariesIgnoreNullValues")]
        [Category("Options View")]
        public MarkupExtension SummariesIgnoreNullValues_Source { get { return GetSource_(DataViewBase.SummariesIgnoreNullValuesProperty); } set { SetSource(DataViewBase.SummariesIgnoreNullValuesProperty, value); } }
        /// <summary>
        /// Gets or sets an index of a row displayed at the top of an inner data View.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "TopRowIndex")]
        public int TopRowIndex { get { return GetValue<int>(DataViewBase.TopRowIndexProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TopRowIndexProperty, value); } }
        /// <summary>
        /// Source counterpart of TopRowIndex. It is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "TopRowIndex")]
        public MarkupExtension TopRowIndex_Source { get { return GetSource_(DataViewBase.TopRowIndexProperty); } set { SetSource(DataViewBase.TopRowIndexProperty, value); } }
        /// <summary>
        /// Gets or sets the style to apply to a panel containing all total summaries.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryContentStyle")]
        public Style TotalSummaryContentStyle { get { return GetValue<Style>(DataViewBase.TotalSummaryContentStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TotalSummaryContentStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of TotalSummaryContentStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryContentStyle")]
        [Category("Appearance ")]
        public MarkupExtension TotalSummaryContentStyle_Source { get { return GetSource_(DataViewBase.TotalSummaryContentStyleProperty); } set { SetSource(DataViewBase.TotalSummaryContentStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the style applied to the panel containing total summaries. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryElementStyle")]
        public Style TotalSummaryElementStyle { get { return GetValue<Style>(DataViewBase.TotalSummaryElementStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TotalSummaryElementStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of TotalSummaryElementStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryElementStyle")]
        [Category("Appearance ")]
        public MarkupExtension TotalSummaryElementStyle_Source { get { return GetSource_(DataViewBase.TotalSummaryElementStyleProperty); } set { SetSource(DataViewBase.TotalSummaryElementStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the template that defines the appearance of a total summary item except for the last item. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryItemTemplate")]
        public DataTemplate TotalSummaryItemTemplate { get { return GetValue<DataTemplate>(DataViewBase.TotalSummaryItemTemplateProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TotalSummaryItemTemplateProperty, value); } }
        /// <summary>
        /// Source counterpart of TotalSummaryItemTemplate.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryItemTemplate")]
        public MarkupExtension TotalSummaryItemTemplate_Source { get { return GetSource_(DataViewBase.TotalSummaryItemTemplateProperty); } set { SetSource(DataViewBase.TotalSummaryItemTemplateProperty, value); } }
        /// <summary>
        /// Gets or sets a template used to select the total summary item's content template based on custom logic. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryItemTemplateSelector")]
        [Category("Appearance ")]
        public DataTemplateSelector TotalSummaryItemTemplateSelector { get { return GetValue<DataTemplateSelector>(DataViewBase.TotalSummaryItemTemplateSelectorProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TotalSummaryItemTemplateSelectorProperty, value); } }
        /// <summary>
        /// Source counterpart of TotalSummaryItemTemplateSelector.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TotalSummaryItemTemplateSelector")]
        public MarkupExtension TotalSummaryItemTemplateSelector_Source { get { return GetSource_(DataViewBase.TotalSummaryItemTemplateSelectorProperty); } set { SetSource(DataViewBase.TotalSummaryItemTemplateSelectorProperty, value); } }
        /// <summary>
        /// Gets or sets the threshold where scrolling by touch capabilities is enabled. This is a dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "TouchScrollThreshold")]
        [Category("Options Behavior")]
        public double TouchScrollThreshold { get { return GetValue<double>(DataViewBase.TouchScrollThresholdProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.TouchScrollThresholdProperty, value); } }
        /// <summary>
        /// Source counterpart of TouchScrollThreshold. It is typed as double.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "TouchScrollThreshold")]
        public MarkupExtension TouchScrollThreshold_Source { get { return GetSource_(DataViewBase.TouchScrollThresholdProperty); } set { SetSource(DataViewBase.TouchScrollThresholdProperty, value); } }
        /// <summary>
        /// Gets or sets a value indicating whether custom scrolling logic is used while scrolling data with a mouse wheel.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "UseExtendedMouseScrolling")]
        [Category("Options Behavior")]
        public bool UseExtendedMouseScrolling { get { return GetValue<bool>(DataViewBase.UseExtendedMouseScrollingProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.UseExtendedMouseScrollingProperty, value); } }
        /// <summary>
        /// Source counterpart of UseExtendedMouseScrolling.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "UseExtendedMouseScrolling")]
        [Category("Options Behavior")]
        public MarkupExtension UseExtendedMouseScrolling_Source { get { return GetSource_(DataViewBase.UseExtendedMouseScrollingProperty); } set { SetSource(DataViewBase.UseExtendedMouseScrollingProperty, value); } }
        /// <summary>
        /// Gets or sets whether incremental search uses only the current column or all columns.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "UseOnlyCurrentColumnInIncrementalSearch")]
        public bool UseOnlyCurrentColumnInIncrementalSearch { get { return GetValue<bool>(DataViewBase.UseOnlyCurrentColumnInIncrementalSearchProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.UseOnlyCurrentColumnInIncrementalSearchProperty, value); } }
        /// <summary>
        /// Source counterpart of UseOnlyCurrentColumnInIncrementalSearch.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "UseOnlyCurrentColumnInIncrementalSearch")]
        public MarkupExtension UseOnlyCurrentColumnInIncrementalSearch_Source { get { return GetSource_(DataViewBase.UseOnlyCurrentColumnInIncrementalSearchProperty); } set { SetSource(DataViewBase.UseOnlyCurrentColumnInIncrementalSearchProperty, value); } }
        /// <summary>
        /// Gets or sets the style used to render wait indicator. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "WaitIndicatorStyle")]
        public Style WaitIndicatorStyle { get { return GetValue<Style>(DataViewBase.WaitIndicatorStyleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.WaitIndicatorStyleProperty, value); } }
        /// <summary>
        /// Source counterpart of WaitIndicatorStyle.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "WaitIndicatorStyle")]
        public MarkupExtension WaitIndicatorStyle_Source { get { return GetSource_(DataViewBase.WaitIndicatorStyleProperty); } set { SetSource(DataViewBase.WaitIndicatorStyleProperty, value); } }
        /// <summary>
        /// Gets or sets the type of the wait indicator. This is a dependency property.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "WaitIndicatorType")]
        public WaitIndicatorType WaitIndicatorType { get { return GetValue<WaitIndicatorType>(DataViewBase.WaitIndicatorTypeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.WaitIndicatorTypeProperty, value); } }
        /// <summary>
        /// Source counterpart of WaitIndicatorType.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(DataViewBase), "WaitIndicatorType")]
        public MarkupExtension WaitIndicatorType_Source { get { return GetSource_(DataViewBase.WaitIndicatorTypeProperty); } set { SetSource(DataViewBase.WaitIndicatorTypeProperty, value); } }
        /// <summary>
        /// Gets or sets the number of lines to scroll when the mouse wheel is rotated.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "WheelScrollLines")]
        public double WheelScrollLines { get { return GetValue<double>(DataViewBase.WheelScrollLinesProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.WheelScrollLinesProperty, value); } }
        /// <summary>
        /// Source counterpart of WheelScrollLines. It is typed as double, so fractional line counts
        /// are representable.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "WheelScrollLines")]
        [Category("Options Behavior")]
        public MarkupExtension WheelScrollLines_Source { get { return GetSource_(DataViewBase.WheelScrollLinesProperty); } set { SetSource(DataViewBase.WheelScrollLinesProperty, value); } }
        /// <summary>
        /// Gets or sets the visual size of the indicator.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderDragIndicatorSize")]
        public double ColumnHeaderDragIndicatorSize { get { return GetValue<double>(DataViewBase.ColumnHeaderDragIndicatorSizeProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.ColumnHeaderDragIndicatorSizeProperty, value); } }
        /// <summary>
        /// Source counterpart of ColumnHeaderDragIndicatorSize. It is placed after the alphabetical
        /// run and has no category.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderDragIndicatorSize")]
        public MarkupExtension ColumnHeaderDragIndicatorSize_Source { get { return GetSource_(DataViewBase.ColumnHeaderDragIndicatorSizeProperty); } set { SetSource(DataViewBase.ColumnHeaderDragIndicatorSizeProperty, value); } }
        /// <summary>
        /// This member supports the Silverlight infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsFocusedCell")]
        public bool IsFocusedCell { get { return GetValue<bool>(DataViewBase.IsFocusedCellProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsFocusedCellProperty, value); } }
        /// <summary>
        /// Source counterpart of IsFocusedCell. It is hidden from both the designer and
        /// IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsFocusedCell")]
        public MarkupExtension IsFocusedCell_Source { get { return GetSource_(DataViewBase.IsFocusedCellProperty); } set { SetSource(DataViewBase.IsFocusedCellProperty, value); } }
        /// <summary>
        /// This member supports the Silverlight infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsFocusedRow")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsFocusedRow { get { return GetValue<bool>(DataViewBase.IsFocusedRowProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.IsFocusedRowProperty, value); } }
        /// <summary>
        /// Source counterpart of IsFocusedRow. It is hidden from both the designer and
        /// IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "IsFocusedRow")]
        public MarkupExtension IsFocusedRow_Source { get { return GetSource_(DataViewBase.IsFocusedRowProperty); } set { SetSource(DataViewBase.IsFocusedRowProperty, value); } }
        /// <summary>
        /// Typed by the RowHandle class, not int, unlike FocusedRowHandle. The generic argument
        /// must stay RowHandle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RowHandle")]
        public RowHandle RowHandle { get { return GetValue<RowHandle>(DataViewBase.RowHandleProperty, typeof(DataViewBase)); } set { SetValue(DataViewBase.RowHandleProperty, value); } }
        /// <summary>
        /// Source counterpart of RowHandle.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RowHandle")]
        public MarkupExtension RowHandle_Source { get { return GetSource_(DataViewBase.RowHandleProperty); } set { SetSource(DataViewBase.RowHandleProperty, value); } }
        /// <summary>
        /// Occurs before the DataControlBase.LayoutUpdated event.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "BeforeLayoutRefresh")]
        public event CancelRoutedEventHandler BeforeLayoutRefresh {
            // Events in this class store no delegates of their own. They forward to the routed
            // event registered on DataViewBase. The add and remove accessors must name the same
            // event identifier, or removing a handler will not detach the one that was added.
            add { AddHandler(DataViewBase.BeforeLayoutRefreshEvent, value); }
            // Removal goes to the same BeforeLayoutRefreshEvent as the add accessor above it.
            remove { RemoveHandler(DataViewBase.BeforeLayoutRefreshEvent, value); }
        }
        /// <summary>
        /// Provides the custom sorting functionality. Occurs when a user clicks on the column header.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ColumnHeaderClick")]
        public event ColumnHeaderClickEventHandler ColumnHeaderClick {
            // Forwards the handler to the ColumnHeaderClick routed event.
            add { AddHandler(DataViewBase.ColumnHeaderClickEvent, value); }
            // Must stay paired with the add accessor's ColumnHeaderClickEvent.
            remove { RemoveHandler(DataViewBase.ColumnHeaderClickEvent, value); }
        }

        /// <summary>
        /// Drag-and-drop events use generic EventHandler&lt;T&gt; delegates, while the other events
        /// use dedicated delegate types. AddHandler receives whichever delegate type is declared
        /// here.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "CompleteRecordDragDrop")]
        public event EventHandler<CompleteRecordDragDropEventArgs> CompleteRecordDragDrop {
            // Forwards the handler to the CompleteRecordDragDrop routed event.
            add { AddHandler(DataViewBase.CompleteRecordDragDropEvent, value); }
            // Must stay paired with CompleteRecordDragDropEvent above.
            remove { RemoveHandler(DataViewBase.CompleteRecordDragDropEvent, value); }
        }

        /// <summary>
        /// Drag event wrapper for ContinueRecordDrag, with no category.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ContinueRecordDrag")]
        public event EventHandler<ContinueRecordDragEventArgs> ContinueRecordDrag {
            // Forwards the handler to the ContinueRecordDrag routed event.
            add { AddHandler(DataViewBase.ContinueRecordDragEvent, value); }
            // Must stay paired with ContinueRecordDragEvent above.
            remove { RemoveHandler(DataViewBase.ContinueRecordDragEvent, value); }
        }
        /// <summary>
        /// Event wrapper for CustomFilterDisplayText. It is listed under Options Behavior.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "CustomFilterDisplayText")]
        public event CustomFilterDisplayTextEventHandler CustomFilterDisplayText {
            // Forwards the handler to the CustomFilterDisplayText routed event.
            add { AddHandler(DataViewBase.CustomFilterDisplayTextEvent, value); }
            // Must stay paired with CustomFilterDisplayTextEvent above.
            remove { RemoveHandler(DataViewBase.CustomFilterDisplayTextEvent, value); }
        }
        /// <summary>
        /// Drag event wrapper for DragRecordOver.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DragRecordOver")]
        public event EventHandler<DragRecordOverEventArgs> DragRecordOver {
            // Forwards the handler to the DragRecordOver routed event.
            add { AddHandler(DataViewBase.DragRecordOverEvent, value); }
            // Must stay paired with DragRecordOverEvent above.
            remove { RemoveHandler(DataViewBase.DragRecordOverEvent, value); }
        }

        /// <summary>
        /// Drag event wrapper for DropRecord.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "DropRecord")]
        public event EventHandler<DropRecordEventArgs> DropRecord {
            // Forwards the handler to the DropRecord routed event.
            add { AddHandler(DataViewBase.DropRecordEvent, value); }
            // Must stay paired with DropRecordEvent above.
            remove { RemoveHandler(DataViewBase.DropRecordEvent, value); }
        }
        /// <summary>
        /// Called up when the Filter Editor dialog box is shown. This is a routed event.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FilterEditorCreated")]
        public event FilterEditorEventHandler FilterEditorCreated {
            // Forwards the handler to the FilterEditorCreated routed event.
            add { AddHandler(DataViewBase.FilterEditorCreatedEvent, value); }
            // Must stay paired with FilterEditorCreatedEvent above.
            remove { RemoveHandler(DataViewBase.FilterEditorCreatedEvent, value); }
        }
        /// <summary>
        /// Obsolete. Use the DataControlBase.CurrentColumnChanged event instead.
        /// </summary>
        [Obsolete("Use the DataControlBase.CurrentColumnChanged event instead")]
        [Browsable(false)]
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedColumnChanged")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event FocusedColumnChangedEventHandler FocusedColumnChanged {
            // Obsolete event. It still forwards to FocusedColumnChangedEvent, so existing handlers
            // keep receiving notifications.
            add { AddHandler(DataViewBase.FocusedColumnChangedEvent, value); }
            // Must stay paired with FocusedColumnChangedEvent above.
            remove { RemoveHandler(DataViewBase.FocusedColumnChangedEvent, value); }
        }
        /// <summary>
        /// This member supports the Silverlight infrastructure and is not intended to be used directly from your code.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRowChanged")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.CurrentItemChanged event instead")]
        public event FocusedRowChangedEventHandler FocusedRowChanged {
            // Obsolete event. It still forwards to FocusedRowChangedEvent.
            add { AddHandler(DataViewBase.FocusedRowChangedEvent, value); }
            // Must stay paired with FocusedRowChangedEvent above.
            remove { RemoveHandler(DataViewBase.FocusedRowChangedEvent, value); }
        }
        /// <summary>
        /// Occurs when the focused row handle was changed.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedRowHandleChanged")]
        public event FocusedRowHandleChangedEventHandler FocusedRowHandleChanged {
            // Forwards the handler to the FocusedRowHandleChanged routed event.
            add { AddHandler(DataViewBase.FocusedRowHandleChangedEvent, value); }
            // Must stay paired with FocusedRowHandleChangedEvent above.
            remove { RemoveHandler(DataViewBase.FocusedRowHandleChangedEvent, value); }
        }
        /// <summary>
        /// Occurs when the focused View changes.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "FocusedViewChanged")]
        public event FocusedViewChangedEventHandler FocusedViewChanged {
            // Forwards the handler to the FocusedViewChanged routed event.
            add { AddHandler(DataViewBase.FocusedViewChangedEvent, value); }
            // Must stay paired with FocusedViewChangedEvent above.
            remove { RemoveHandler(DataViewBase.FocusedViewChangedEvent, value); }
        }

        /// <summary>
        /// Drag event wrapper for GiveRecordDragFeedback.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "GiveRecordDragFeedback")]
        public event EventHandler<GiveRecordDragFeedbackEventArgs> GiveRecordDragFeedback {
            // Forwards the handler to the GiveRecordDragFeedback routed event.
            add { AddHandler(DataViewBase.GiveRecordDragFeedbackEvent, value); }
            // Must stay paired with GiveRecordDragFeedbackEvent above.
            remove { RemoveHandler(DataViewBase.GiveRecordDragFeedbackEvent, value); }
        }
        /// <summary>
        /// The category "OptionsCustomization" has no space, which differs from the other option
        /// categories. ShownColumnChooser uses the same string, so the two events group together.
        /// </summary>
        [Category("OptionsCustomization")]
        [DXTypedStyleDescription(typeof(DataViewBase), "HiddenColumnChooser")]
        public event RoutedEventHandler HiddenColumnChooser {
            // Forwards the handler to the HiddenColumnChooser routed event. It uses the plain
            // RoutedEventHandler delegate.
            add { AddHandler(DataViewBase.HiddenColumnChooserEvent, value); }
            // Must stay paired with HiddenColumnChooserEvent above.
            remove { RemoveHandler(DataViewBase.HiddenColumnChooserEvent, value); }
        }
        /// <summary>
        /// Obsolete. Use the DataControlBase.PastingFromClipboard event
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the DataControlBase.PastingFromClipboard event")]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(DataViewBase), "PastingFromClipboard")]
        public event PastingFromClipboardEventHandler PastingFromClipboard {
            // Obsolete event. It still forwards to PastingFromClipboardEvent.
            add { AddHandler(DataViewBase.PastingFromClipboardEvent, value); }
            // Must stay paired with PastingFromClipboardEvent above.
            remove { RemoveHandler(DataViewBase.PastingFromClipboardEvent, value); }
        }
        /// <summary>
        /// Occurs before action animation is played.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "RowAnimationBegin")]
        public event RowAnimationEventHandler RowAnimationBegin {
            // Forwards the handler to the RowAnimationBegin routed event.
            add { AddHandler(DataViewBase.RowAnimationBeginEvent, value); }
            // Must stay paired with RowAnimationBeginEvent above.
            remove { RemoveHandler(DataViewBase.RowAnimationBeginEvent, value); }
        }
        /// <summary>
        /// Occurs before the Filter Popup is displayed.
        /// </summary>
        [Category("Options Filter")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowFilterPopup")]
        public event FilterPopupEventHandler ShowFilterPopup {
            // Forwards the handler to the ShowFilterPopup routed event.
            add { AddHandler(DataViewBase.ShowFilterPopupEvent, value); }
            // Must stay paired with ShowFilterPopupEvent above.
            remove { RemoveHandler(DataViewBase.ShowFilterPopupEvent, value); }
        }
        /// <summary>
        /// Occurs before the standard context menu is opened.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "ShowGridMenu")]
        public event GridMenuEventHandler ShowGridMenu {
            // Forwards the handler to the ShowGridMenu routed event.
            add { AddHandler(DataViewBase.ShowGridMenuEvent, value); }
            // Must stay paired with ShowGridMenuEvent above.
            remove { RemoveHandler(DataViewBase.ShowGridMenuEvent, value); }
        }
        /// <summary>
        /// Occurs when you Extended Column Chooser is opened on touch devices.
        /// </summary>
        [Category("OptionsCustomization")]
        [DXTypedStyleDescription(typeof(DataViewBase), "ShownColumnChooser")]
        public event RoutedEventHandler ShownColumnChooser {
            // Forwards the handler to the ShownColumnChooser routed event.
            add { AddHandler(DataViewBase.ShownColumnChooserEvent, value); }
            // Must stay paired with ShownColumnChooserEvent above.
            remove { RemoveHandler(DataViewBase.ShownColumnChooserEvent, value); }
        }

        /// <summary>
        /// Drag event wrapper for StartRecordDrag.
        /// </summary>
        [DXTypedStyleDescription(typeof(DataViewBase), "StartRecordDrag")]
        public event EventHandler<StartRecordDragEventArgs> StartRecordDrag {
            // Forwards the handler to the StartRecordDrag routed event.
            add { AddHandler(DataViewBase.StartRecordDragEvent, value); }
            // Must stay paired with StartRecordDragEvent above.
            remove { RemoveHandler(DataViewBase.StartRecordDragEvent, value); }
        }
        /// <summary>
        /// Occurs after the Expression Editor instance has been created but before the editor's window is displayed.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(DataViewBase), "UnboundExpressionEditorCreated")]
        public event UnboundExpressionEditorEventHandler UnboundExpressionEditorCreated {
            // Forwards the handler to the UnboundExpressionEditorCreated routed event.
            add { AddHandler(DataViewBase.UnboundExpressionEditorCreatedEvent, value); }
            // Must stay paired with UnboundExpressionEditorCreatedEvent above.
            remove { RemoveHandler(DataViewBase.UnboundExpressionEditorCreatedEvent, value); }
        }
    }
}
