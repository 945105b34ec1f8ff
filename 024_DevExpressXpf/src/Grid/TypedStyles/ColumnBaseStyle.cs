/*
 * Exposes grid column settings as strongly typed members of a style class that derives from
 * BaseColumnStyle and reports ColumnBase as its target type. Each setting appears as a pair. One
 * member has the setting's own type: its getter reads through GetValue<T>, given the ColumnBase
 * dependency property and the owner type, and its setter hands the value to SetValue. The other is
 * a MarkupExtension-typed member with a _Source suffix that routes the same dependency property
 * through GetSource_ and SetSource. Both members of a pair name one dependency property field and
 * carry matching attributes, so they describe a single ColumnBase property. The class declares no
 * fields of its own, so every value lives in the storage behind the inherited methods.
 */
using System;
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.Core;
using System.Windows.Markup;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Grid.TypedStyles {
	public class ColumnBaseStyle : BaseColumnStyle {
		/// <summary>
		/// Overrides the base hook that names the type these style values apply to. It returns
		/// ColumnBase, the same type every getter below passes as its second GetValue argument, so
		/// the two stay consistent when a member is added.
		/// </summary>
		protected override Type GetTargetType() { return typeof(ColumnBase); }

		/// <summary>
		/// Shows the pattern every plain member in this class follows. The getter asks
		/// GetValue&lt;bool&gt; for the value stored under ColumnBase.AllowAutoFilterProperty, with
		/// ColumnBase as the owner type. The setter stores the value under that same property
		/// through SetValue. The generic argument has to match the CLR type of the dependency
		/// property, because the getter returns it as that type.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowAutoFilter")]
		public bool AllowAutoFilter {
			// The owner type is passed only on reads; writes need just the dependency property
			// key.
			get { return this.GetValue<bool>(ColumnBase.AllowAutoFilterProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowAutoFilterProperty, value); }
		}

		/// <summary>
		/// Shows the pattern every _Source member follows. It reads and writes a MarkupExtension
		/// through GetSource_ and SetSource, keyed by the same AllowAutoFilterProperty field as the
		/// plain member above. This lets a markup extension be recorded for the property in place
		/// of a literal value. Its attributes mirror the plain member's, so both appear together
		/// wherever the attributes are read.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowAutoFilter")]
		[Category("Options Filter")]
		public MarkupExtension AllowAutoFilter_Source {
			get { return GetSource_(ColumnBase.AllowAutoFilterProperty); }
			set { SetSource(ColumnBase.AllowAutoFilterProperty, value); }
		}

		/// <summary>
		/// DefaultBoolean is a three-valued enum from DevExpress.Utils rather than bool. The extra
		/// value lets a style leave the choice open instead of forcing true or false, which is why
		/// the getter's generic argument is DefaultBoolean here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowBestFit")]
		[Category("BestFit")]
		public DefaultBoolean AllowBestFit {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.AllowBestFitProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowBestFitProperty, value); }
		}

		/// <summary>
		/// Attribute order differs from the plain member, but the set of attributes is the same.
		/// The order of attributes has no effect on how they are read.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowBestFit")]
		public MarkupExtension AllowBestFit_Source {
			get { return GetSource_(ColumnBase.AllowBestFitProperty); }
			set { SetSource(ColumnBase.AllowBestFitProperty, value); }
		}

		/// <summary>
		/// The type is bool?, so null is a storable third state alongside true and false.
		/// GetValue&lt;bool?&gt; must keep the nullable type argument so that a stored null can be
		/// read back.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowCellMerge")]
		[Category("Options Layout")]
		public bool? AllowCellMerge {
			get { return this.GetValue<bool?>(ColumnBase.AllowCellMergeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowCellMergeProperty, value); }
		}

		/// <summary>
		/// Source counterpart for AllowCellMerge. It shares AllowCellMergeProperty with the
		/// nullable member above.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowCellMerge")]
		[Category("Options Layout")]
		public MarkupExtension AllowCellMerge_Source {
			get { return GetSource_(ColumnBase.AllowCellMergeProperty); }
			set { SetSource(ColumnBase.AllowCellMergeProperty, value); }
		}

		/// <summary>
		/// Grouped under "Options Filter" with the other filtering members. The
		/// DXTypedStyleDescription attribute names ColumnBase and the member string
		/// "AllowColumnFiltering", which matches this property's own name.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowColumnFiltering")]
		public DefaultBoolean AllowColumnFiltering {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.AllowColumnFilteringProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowColumnFilteringProperty, value); }
		}

		/// <summary>
		/// Source form of AllowColumnFiltering. Any MarkupExtension assigned here is stored under
		/// the same dependency property as the DefaultBoolean value.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowColumnFiltering")]
		public MarkupExtension AllowColumnFiltering_Source {
			get { return GetSource_(ColumnBase.AllowColumnFilteringProperty); }
			set { SetSource(ColumnBase.AllowColumnFilteringProperty, value); }
		}

		/// <summary>
		/// There is no Category attribute on this pair, so designers list it outside the named
		/// groups. The nullable bool allows an unset state.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowConditionalFormattingMenu")]
		public bool? AllowConditionalFormattingMenu {
			get { return this.GetValue<bool?>(ColumnBase.AllowConditionalFormattingMenuProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowConditionalFormattingMenuProperty, value); }
		}

		/// <summary>
		/// Mirrors the plain member's attributes, which here are just the description.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowConditionalFormattingMenu")]
		public MarkupExtension AllowConditionalFormattingMenu_Source {
			get { return GetSource_(ColumnBase.AllowConditionalFormattingMenuProperty); }
			set { SetSource(ColumnBase.AllowConditionalFormattingMenuProperty, value); }
		}

		/// <summary>
		/// Placed in the "Editing" category. It is typed DefaultBoolean, so the grid column can
		/// receive an explicit true or false, or the enum's third value.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowEditing")]
		[Category("Editing")]
		public DefaultBoolean AllowEditing {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.AllowEditingProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowEditingProperty, value); }
		}

		/// <summary>
		/// Source counterpart of AllowEditing, keyed by AllowEditingProperty.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowEditing")]
		public MarkupExtension AllowEditing_Source {
			get { return GetSource_(ColumnBase.AllowEditingProperty); }
			set { SetSource(ColumnBase.AllowEditingProperty, value); }
		}

		/// <summary>
		/// A plain bool under "Options Behavior". Unlike the nullable and DefaultBoolean members,
		/// it cannot hold an unset state, so a stored value is always true or false.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowFocus")]
		[Category("Options Behavior")]
		public bool AllowFocus {
			get { return this.GetValue<bool>(ColumnBase.AllowFocusProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowFocusProperty, value); }
		}

		/// <summary>
		/// Source form of AllowFocus.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowFocus")]
		public MarkupExtension AllowFocus_Source {
			get { return GetSource_(ColumnBase.AllowFocusProperty); }
			set { SetSource(ColumnBase.AllowFocusProperty, value); }
		}

		/// <summary>
		/// No Category attribute, so designers show this pair ungrouped.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowIncrementalSearch")]
		public bool AllowIncrementalSearch {
			get { return this.GetValue<bool>(ColumnBase.AllowIncrementalSearchProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowIncrementalSearchProperty, value); }
		}

		/// <summary>
		/// Source counterpart of AllowIncrementalSearch, sharing its dependency property.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowIncrementalSearch")]
		public MarkupExtension AllowIncrementalSearch_Source {
			get { return GetSource_(ColumnBase.AllowIncrementalSearchProperty); }
			set { SetSource(ColumnBase.AllowIncrementalSearchProperty, value); }
		}

		/// <summary>
		/// DefaultBoolean without a category. The getter's generic argument follows the property's
		/// enum type.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowSearchPanel")]
		public DefaultBoolean AllowSearchPanel {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.AllowSearchPanelProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowSearchPanelProperty, value); }
		}

		/// <summary>
		/// Source form of AllowSearchPanel.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowSearchPanel")]
		public MarkupExtension AllowSearchPanel_Source {
			get { return GetSource_(ColumnBase.AllowSearchPanelProperty); }
			set { SetSource(ColumnBase.AllowSearchPanelProperty, value); }
		}

		/// <summary>
		/// AllowSorting is filed under "Layout" rather than "Data". The category string only
		/// controls designer grouping and has no effect on behavior.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowSorting")]
		[Category("Layout")]
		public DefaultBoolean AllowSorting {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.AllowSortingProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowSortingProperty, value); }
		}

		/// <summary>
		/// Source counterpart of AllowSorting.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowSorting")]
		public MarkupExtension AllowSorting_Source {
			get { return GetSource_(ColumnBase.AllowSortingProperty); }
			set { SetSource(ColumnBase.AllowSortingProperty, value); }
		}

		/// <summary>
		/// A plain bool in the "Data" group, stored under AllowUnboundExpressionEditorProperty.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowUnboundExpressionEditor")]
		public bool AllowUnboundExpressionEditor {
			get { return this.GetValue<bool>(ColumnBase.AllowUnboundExpressionEditorProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AllowUnboundExpressionEditorProperty, value); }
		}

		/// <summary>
		/// Source form of AllowUnboundExpressionEditor.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AllowUnboundExpressionEditor")]
		public MarkupExtension AllowUnboundExpressionEditor_Source {
			get { return GetSource_(ColumnBase.AllowUnboundExpressionEditorProperty); }
			set { SetSource(ColumnBase.AllowUnboundExpressionEditorProperty, value); }
		}

		/// <summary>
		/// Browsable(false) hides this member from property grids, and EditorBrowsable(Never) hides
		/// it from code completion. The member still compiles and can be set from code or markup.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterCondition")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AutoFilterCondition AutoFilterCondition {
			get { return this.GetValue<AutoFilterCondition>(ColumnBase.AutoFilterConditionProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterConditionProperty, value); }
		}

		/// <summary>
		/// The source member carries the same hiding attributes, so neither half of the pair shows
		/// up in tools.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterCondition")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Options Filter")]
		public MarkupExtension AutoFilterCondition_Source {
			get { return GetSource_(ColumnBase.AutoFilterConditionProperty); }
			set { SetSource(ColumnBase.AutoFilterConditionProperty, value); }
		}

		/// <summary>
		/// ClauseType? comes from DevExpress.Data.Filtering.Helpers. Making it nullable lets null
		/// be stored as a distinct value next to the enum's members.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterCriteria")]
		public ClauseType? AutoFilterCriteria {
			get { return this.GetValue<ClauseType?>(ColumnBase.AutoFilterCriteriaProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterCriteriaProperty, value); }
		}

		/// <summary>
		/// Source counterpart of AutoFilterCriteria.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterCriteria")]
		public MarkupExtension AutoFilterCriteria_Source {
			get { return GetSource_(ColumnBase.AutoFilterCriteriaProperty); }
			set { SetSource(ColumnBase.AutoFilterCriteriaProperty, value); }
		}

		/// <summary>
		/// The category string "Appearance " ends in a space. CategoryAttribute groups by its exact
		/// text, so any member that should join this group needs the same string, including the
		/// space.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowCellStyle")]
		[Category("Appearance ")]
		public Style AutoFilterRowCellStyle {
			get { return this.GetValue<Style>(ColumnBase.AutoFilterRowCellStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterRowCellStyleProperty, value); }
		}

		/// <summary>
		/// Source form of AutoFilterRowCellStyle. It accepts a MarkupExtension instead of a Style
		/// instance.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowCellStyle")]
		public MarkupExtension AutoFilterRowCellStyle_Source {
			get { return GetSource_(ColumnBase.AutoFilterRowCellStyleProperty); }
			set { SetSource(ColumnBase.AutoFilterRowCellStyleProperty, value); }
		}

		/// <summary>
		/// Typed as a ControlTemplate, not a DataTemplate. A value assigned here must be a
		/// ControlTemplate, or null, for the setter's caller to compile.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowDisplayTemplate")]
		[Category("Appearance ")]
		public ControlTemplate AutoFilterRowDisplayTemplate {
			get { return this.GetValue<ControlTemplate>(ColumnBase.AutoFilterRowDisplayTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterRowDisplayTemplateProperty, value); }
		}

		/// <summary>
		/// Source counterpart of AutoFilterRowDisplayTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowDisplayTemplate")]
		[Category("Appearance ")]
		public MarkupExtension AutoFilterRowDisplayTemplate_Source {
			get { return GetSource_(ColumnBase.AutoFilterRowDisplayTemplateProperty); }
			set { SetSource(ColumnBase.AutoFilterRowDisplayTemplateProperty, value); }
		}

		/// <summary>
		/// Pairs with AutoFilterRowDisplayTemplate. It is a separate ControlTemplate stored under
		/// its own dependency property.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowEditTemplate")]
		[Category("Appearance ")]
		public ControlTemplate AutoFilterRowEditTemplate {
			get { return this.GetValue<ControlTemplate>(ColumnBase.AutoFilterRowEditTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterRowEditTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of AutoFilterRowEditTemplate.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterRowEditTemplate")]
		public MarkupExtension AutoFilterRowEditTemplate_Source {
			get { return GetSource_(ColumnBase.AutoFilterRowEditTemplateProperty); }
			set { SetSource(ColumnBase.AutoFilterRowEditTemplateProperty, value); }
		}

		/// <summary>
		/// Typed object, so any value, including null, passes through GetValue&lt;object&gt;
		/// without a cast failure. Browsable(false) hides it from property grids only; it has no
		/// EditorBrowsable attribute.
		/// </summary>
		[Category("Options Filter")]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterValue")]
		public object AutoFilterValue {
			get { return this.GetValue<object>(ColumnBase.AutoFilterValueProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.AutoFilterValueProperty, value); }
		}

		/// <summary>
		/// Hidden the same way as the plain AutoFilterValue member.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "AutoFilterValue")]
		[Browsable(false)]
		[Category("Options Filter")]
		public MarkupExtension AutoFilterValue_Source {
			get { return GetSource_(ColumnBase.AutoFilterValueProperty); }
			set { SetSource(ColumnBase.AutoFilterValueProperty, value); }
		}

		/// <summary>
		/// Under "BestFit" with the other sizing members. BestFitArea is an enum type, and
		/// GetValue&lt;BestFitArea&gt; returns it directly.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitArea")]
		public BestFitArea BestFitArea {
			get { return this.GetValue<BestFitArea>(ColumnBase.BestFitAreaProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.BestFitAreaProperty, value); }
		}

		/// <summary>
		/// Source counterpart of BestFitArea.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitArea")]
		public MarkupExtension BestFitArea_Source {
			get { return GetSource_(ColumnBase.BestFitAreaProperty); }
			set { SetSource(ColumnBase.BestFitAreaProperty, value); }
		}

		/// <summary>
		/// A plain int. The typed member adds no range check, so any int, including zero or
		/// negatives, is handed to SetValue unchanged.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitMaxRowCount")]
		public int BestFitMaxRowCount {
			get { return this.GetValue<int>(ColumnBase.BestFitMaxRowCountProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.BestFitMaxRowCountProperty, value); }
		}

		/// <summary>
		/// Source form of BestFitMaxRowCount.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitMaxRowCount")]
		public MarkupExtension BestFitMaxRowCount_Source {
			get { return GetSource_(ColumnBase.BestFitMaxRowCountProperty); }
			set { SetSource(ColumnBase.BestFitMaxRowCountProperty, value); }
		}

		/// <summary>
		/// Enum-typed member of the "BestFit" group.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitMode")]
		public BestFitMode BestFitMode {
			get { return this.GetValue<BestFitMode>(ColumnBase.BestFitModeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.BestFitModeProperty, value); }
		}

		/// <summary>
		/// Source counterpart of BestFitMode.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitMode")]
		public MarkupExtension BestFitMode_Source {
			get { return GetSource_(ColumnBase.BestFitModeProperty); }
			set { SetSource(ColumnBase.BestFitModeProperty, value); }
		}

		/// <summary>
		/// Declared as Double, which is the same type as double. Values such as NaN or infinity are
		/// passed to SetValue without a check here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitWidth")]
		[Category("BestFit")]
		public Double BestFitWidth {
			get { return this.GetValue<Double>(ColumnBase.BestFitWidthProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.BestFitWidthProperty, value); }
		}

		/// <summary>
		/// Source form of BestFitWidth.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(ColumnBase), "BestFitWidth")]
		public MarkupExtension BestFitWidth_Source {
			get { return GetSource_(ColumnBase.BestFitWidthProperty); }
			set { SetSource(ColumnBase.BestFitWidthProperty, value); }
		}

		/// <summary>
		/// A Style-typed member. Reads and writes are keyed by CellStyleProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "CellStyle")]
		[Category("Appearance ")]
		public Style CellStyle {
			get { return this.GetValue<Style>(ColumnBase.CellStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.CellStyleProperty, value); }
		}

		/// <summary>
		/// Source counterpart of CellStyle.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "CellStyle")]
		public MarkupExtension CellStyle_Source {
			get { return GetSource_(ColumnBase.CellStyleProperty); }
			set { SetSource(ColumnBase.CellStyleProperty, value); }
		}

		/// <summary>
		/// CellTemplate and CellTemplateSelector below are separate dependency properties. Each can
		/// be set on its own through this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "CellTemplate")]
		[Category("Appearance ")]
		public DataTemplate CellTemplate {
			get { return this.GetValue<DataTemplate>(ColumnBase.CellTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.CellTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(ColumnBase), "CellTemplate")]
		[Category("Appearance ")]
		public MarkupExtension CellTemplate_Source {
			get { return GetSource_(ColumnBase.CellTemplateProperty); }
			set { SetSource(ColumnBase.CellTemplateProperty, value); }
		}

		/// <summary>
		/// Typed DataTemplateSelector, the WPF base class for choosing a template per item.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "CellTemplateSelector")]
		[Category("Appearance ")]
		public DataTemplateSelector CellTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(ColumnBase.CellTemplateSelectorProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.CellTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Source form of CellTemplateSelector.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "CellTemplateSelector")]
		public MarkupExtension CellTemplateSelector_Source {
			get { return GetSource_(ColumnBase.CellTemplateSelectorProperty); }
			set { SetSource(ColumnBase.CellTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Typed Object, so a caption can be any content, not only text. It is listed under "Data".
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnChooserHeaderCaption")]
		[Category("Data")]
		public Object ColumnChooserHeaderCaption {
			get { return this.GetValue<Object>(ColumnBase.ColumnChooserHeaderCaptionProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ColumnChooserHeaderCaptionProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ColumnChooserHeaderCaption.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnChooserHeaderCaption")]
		public MarkupExtension ColumnChooserHeaderCaption_Source {
			get { return GetSource_(ColumnBase.ColumnChooserHeaderCaptionProperty); }
			set { SetSource(ColumnBase.ColumnChooserHeaderCaptionProperty, value); }
		}

		/// <summary>
		/// Enum-typed filter option stored under ColumnFilterModeProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnFilterMode")]
		[Category("Options Filter")]
		public ColumnFilterMode ColumnFilterMode {
			get { return this.GetValue<ColumnFilterMode>(ColumnBase.ColumnFilterModeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ColumnFilterModeProperty, value); }
		}

		/// <summary>
		/// Source form of ColumnFilterMode.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnFilterMode")]
		public MarkupExtension ColumnFilterMode_Source {
			get { return GetSource_(ColumnBase.ColumnFilterModeProperty); }
			set { SetSource(ColumnBase.ColumnFilterModeProperty, value); }
		}

		/// <summary>
		/// An int count with no bounds applied by the typed member. Whatever is assigned reaches
		/// SetValue as given.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnFilterPopupMaxRecordsCount")]
		public int ColumnFilterPopupMaxRecordsCount {
			get { return this.GetValue<int>(ColumnBase.ColumnFilterPopupMaxRecordsCountProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ColumnFilterPopupMaxRecordsCountProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ColumnFilterPopupMaxRecordsCount.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnFilterPopupMaxRecordsCount")]
		[Category("Options Filter")]
		public MarkupExtension ColumnFilterPopupMaxRecordsCount_Source {
			get { return GetSource_(ColumnBase.ColumnFilterPopupMaxRecordsCountProperty); }
			set { SetSource(ColumnBase.ColumnFilterPopupMaxRecordsCountProperty, value); }
		}

		/// <summary>
		/// A Style for header content in the "Appearance " group, which has the trailing space.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnHeaderContentStyle")]
		public Style ColumnHeaderContentStyle {
			get { return this.GetValue<Style>(ColumnBase.ColumnHeaderContentStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ColumnHeaderContentStyleProperty, value); }
		}

		/// <summary>
		/// Source form of ColumnHeaderContentStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ColumnHeaderContentStyle")]
		[Category("Appearance ")]
		public MarkupExtension ColumnHeaderContentStyle_Source {
			get { return GetSource_(ColumnBase.ColumnHeaderContentStyleProperty); }
			set { SetSource(ColumnBase.ColumnHeaderContentStyleProperty, value); }
		}

		/// <summary>
		/// An uncategorized bool pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "CopyValueAsDisplayText")]
		public bool CopyValueAsDisplayText {
			get { return this.GetValue<bool>(ColumnBase.CopyValueAsDisplayTextProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.CopyValueAsDisplayTextProperty, value); }
		}

		/// <summary>
		/// Source counterpart of CopyValueAsDisplayText.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "CopyValueAsDisplayText")]
		public MarkupExtension CopyValueAsDisplayText_Source {
			get { return GetSource_(ColumnBase.CopyValueAsDisplayTextProperty); }
			set { SetSource(ColumnBase.CopyValueAsDisplayTextProperty, value); }
		}

		/// <summary>
		/// A DataTemplate filed under "Options Filter" rather than an appearance category.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "CustomColumnFilterPopupTemplate")]
		public DataTemplate CustomColumnFilterPopupTemplate {
			get { return this.GetValue<DataTemplate>(ColumnBase.CustomColumnFilterPopupTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.CustomColumnFilterPopupTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of CustomColumnFilterPopupTemplate.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "CustomColumnFilterPopupTemplate")]
		public MarkupExtension CustomColumnFilterPopupTemplate_Source {
			get { return GetSource_(ColumnBase.CustomColumnFilterPopupTemplateProperty); }
			set { SetSource(ColumnBase.CustomColumnFilterPopupTemplateProperty, value); }
		}

		/// <summary>
		/// A ControlTemplate in the "Editing" group. DisplayTemplate and EditTemplate are separate
		/// properties.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "DisplayTemplate")]
		public ControlTemplate DisplayTemplate {
			get { return this.GetValue<ControlTemplate>(ColumnBase.DisplayTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.DisplayTemplateProperty, value); }
		}

		/// <summary>
		/// Source counterpart of DisplayTemplate.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "DisplayTemplate")]
		public MarkupExtension DisplayTemplate_Source {
			get { return GetSource_(ColumnBase.DisplayTemplateProperty); }
			set { SetSource(ColumnBase.DisplayTemplateProperty, value); }
		}

		/// <summary>
		/// The EditForm* members from here through EditFormVisibleIndex carry no Category
		/// attribute. EditFormCaption is typed Object, so it accepts any content.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormCaption")]
		public Object EditFormCaption {
			get { return this.GetValue<Object>(ColumnBase.EditFormCaptionProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormCaptionProperty, value); }
		}

		/// <summary>
		/// Source form of EditFormCaption.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormCaption")]
		public MarkupExtension EditFormCaption_Source {
			get { return GetSource_(ColumnBase.EditFormCaptionProperty); }
			set { SetSource(ColumnBase.EditFormCaptionProperty, value); }
		}

		/// <summary>
		/// int? lets null be stored as a span value, separate from any number. The typed member
		/// adds no check for zero or negative spans.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormColumnSpan")]
		public int? EditFormColumnSpan {
			get { return this.GetValue<int?>(ColumnBase.EditFormColumnSpanProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormColumnSpanProperty, value); }
		}

		/// <summary>
		/// Source counterpart of EditFormColumnSpan.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormColumnSpan")]
		public MarkupExtension EditFormColumnSpan_Source {
			get { return GetSource_(ColumnBase.EditFormColumnSpanProperty); }
			set { SetSource(ColumnBase.EditFormColumnSpanProperty, value); }
		}

		/// <summary>
		/// Nullable int like EditFormColumnSpan, stored under its own EditFormRowSpanProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormRowSpan")]
		public int? EditFormRowSpan {
			get { return this.GetValue<int?>(ColumnBase.EditFormRowSpanProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormRowSpanProperty, value); }
		}

		/// <summary>
		/// Source form of EditFormRowSpan.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormRowSpan")]
		public MarkupExtension EditFormRowSpan_Source {
			get { return GetSource_(ColumnBase.EditFormRowSpanProperty); }
			set { SetSource(ColumnBase.EditFormRowSpanProperty, value); }
		}

		/// <summary>
		/// A plain bool without a category.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormStartNewRow")]
		public bool EditFormStartNewRow {
			get { return this.GetValue<bool>(ColumnBase.EditFormStartNewRowProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormStartNewRowProperty, value); }
		}

		/// <summary>
		/// Source counterpart of EditFormStartNewRow.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormStartNewRow")]
		public MarkupExtension EditFormStartNewRow_Source {
			get { return GetSource_(ColumnBase.EditFormStartNewRowProperty); }
			set { SetSource(ColumnBase.EditFormStartNewRowProperty, value); }
		}

		/// <summary>
		/// A DataTemplate keyed by EditFormTemplateProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormTemplate")]
		public DataTemplate EditFormTemplate {
			get { return this.GetValue<DataTemplate>(ColumnBase.EditFormTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of EditFormTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormTemplate")]
		public MarkupExtension EditFormTemplate_Source {
			get { return GetSource_(ColumnBase.EditFormTemplateProperty); }
			set { SetSource(ColumnBase.EditFormTemplateProperty, value); }
		}

		/// <summary>
		/// A nullable bool, so null, true and false are all storable.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormVisible")]
		public bool? EditFormVisible {
			get { return this.GetValue<bool?>(ColumnBase.EditFormVisibleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormVisibleProperty, value); }
		}

		/// <summary>
		/// Source counterpart of EditFormVisible.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormVisible")]
		public MarkupExtension EditFormVisible_Source {
			get { return GetSource_(ColumnBase.EditFormVisibleProperty); }
			set { SetSource(ColumnBase.EditFormVisibleProperty, value); }
		}

		/// <summary>
		/// A plain int index, passed to SetValue without range checks.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormVisibleIndex")]
		public int EditFormVisibleIndex {
			get { return this.GetValue<int>(ColumnBase.EditFormVisibleIndexProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditFormVisibleIndexProperty, value); }
		}

		/// <summary>
		/// Source form of EditFormVisibleIndex.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditFormVisibleIndex")]
		public MarkupExtension EditFormVisibleIndex_Source {
			get { return GetSource_(ColumnBase.EditFormVisibleIndexProperty); }
			set { SetSource(ColumnBase.EditFormVisibleIndexProperty, value); }
		}

		/// <summary>
		/// BaseEditSettings comes from DevExpress.Xpf.Editors.Settings. Any derived settings object
		/// can be assigned here because the member is typed as the base class.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditSettings")]
		[Category("Editing")]
		public BaseEditSettings EditSettings {
			get { return this.GetValue<BaseEditSettings>(ColumnBase.EditSettingsProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditSettingsProperty, value); }
		}

		/// <summary>
		/// Source counterpart of EditSettings.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "EditSettings")]
		[Category("Editing")]
		public MarkupExtension EditSettings_Source {
			get { return GetSource_(ColumnBase.EditSettingsProperty); }
			set { SetSource(ColumnBase.EditSettingsProperty, value); }
		}

		/// <summary>
		/// A ControlTemplate in "Editing", stored separately from DisplayTemplate.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "EditTemplate")]
		public ControlTemplate EditTemplate {
			get { return this.GetValue<ControlTemplate>(ColumnBase.EditTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.EditTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of EditTemplate.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "EditTemplate")]
		public MarkupExtension EditTemplate_Source {
			get { return GetSource_(ColumnBase.EditTemplateProperty); }
			set { SetSource(ColumnBase.EditTemplateProperty, value); }
		}

		/// <summary>
		/// A string stored under FieldNameProperty. Null or empty strings pass through unchanged.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "FieldName")]
		public string FieldName {
			get { return this.GetValue<string>(ColumnBase.FieldNameProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.FieldNameProperty, value); }
		}

		/// <summary>
		/// Source counterpart of FieldName.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "FieldName")]
		public MarkupExtension FieldName_Source {
			get { return GetSource_(ColumnBase.FieldNameProperty); }
			set { SetSource(ColumnBase.FieldNameProperty, value); }
		}

		/// <summary>
		/// A DataTemplate in the "Appearance " group.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "FilterEditorHeaderTemplate")]
		public DataTemplate FilterEditorHeaderTemplate {
			get { return this.GetValue<DataTemplate>(ColumnBase.FilterEditorHeaderTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.FilterEditorHeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of FilterEditorHeaderTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "FilterEditorHeaderTemplate")]
		[Category("Appearance ")]
		public MarkupExtension FilterEditorHeaderTemplate_Source {
			get { return GetSource_(ColumnBase.FilterEditorHeaderTemplateProperty); }
			set { SetSource(ColumnBase.FilterEditorHeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Enum-typed filter option.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "FilterPopupMode")]
		public FilterPopupMode FilterPopupMode {
			get { return this.GetValue<FilterPopupMode>(ColumnBase.FilterPopupModeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.FilterPopupModeProperty, value); }
		}

		/// <summary>
		/// Source counterpart of FilterPopupMode.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "FilterPopupMode")]
		public MarkupExtension FilterPopupMode_Source {
			get { return GetSource_(ColumnBase.FilterPopupModeProperty); }
			set { SetSource(ColumnBase.FilterPopupModeProperty, value); }
		}

		/// <summary>
		/// HeaderCustomizationAreaTemplate and its selector below are two independent dependency
		/// properties.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderCustomizationAreaTemplate")]
		[Category("Appearance ")]
		public DataTemplate HeaderCustomizationAreaTemplate {
			get { return this.GetValue<DataTemplate>(ColumnBase.HeaderCustomizationAreaTemplateProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.HeaderCustomizationAreaTemplateProperty, value); }
		}

		/// <summary>
		/// Source form of HeaderCustomizationAreaTemplate.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderCustomizationAreaTemplate")]
		public MarkupExtension HeaderCustomizationAreaTemplate_Source {
			get { return GetSource_(ColumnBase.HeaderCustomizationAreaTemplateProperty); }
			set { SetSource(ColumnBase.HeaderCustomizationAreaTemplateProperty, value); }
		}

		/// <summary>
		/// Typed DataTemplateSelector, the selector counterpart of the template above.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderCustomizationAreaTemplateSelector")]
		[Category("Appearance ")]
		public DataTemplateSelector HeaderCustomizationAreaTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(ColumnBase.HeaderCustomizationAreaTemplateSelectorProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.HeaderCustomizationAreaTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Source form of HeaderCustomizationAreaTemplateSelector.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderCustomizationAreaTemplateSelector")]
		[Category("Appearance ")]
		public MarkupExtension HeaderCustomizationAreaTemplateSelector_Source {
			get { return GetSource_(ColumnBase.HeaderCustomizationAreaTemplateSelectorProperty); }
			set { SetSource(ColumnBase.HeaderCustomizationAreaTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// A plain bool in "Options Filter". It is paired in naming with
		/// ImmediateUpdateColumnFilter but stored under its own property.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ImmediateUpdateAutoFilter")]
		public bool ImmediateUpdateAutoFilter {
			get { return this.GetValue<bool>(ColumnBase.ImmediateUpdateAutoFilterProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ImmediateUpdateAutoFilterProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ImmediateUpdateAutoFilter.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ImmediateUpdateAutoFilter")]
		[Category("Options Filter")]
		public MarkupExtension ImmediateUpdateAutoFilter_Source {
			get { return GetSource_(ColumnBase.ImmediateUpdateAutoFilterProperty); }
			set { SetSource(ColumnBase.ImmediateUpdateAutoFilterProperty, value); }
		}

		/// <summary>
		/// A separate bool stored under ImmediateUpdateColumnFilterProperty.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ImmediateUpdateColumnFilter")]
		public bool ImmediateUpdateColumnFilter {
			get { return this.GetValue<bool>(ColumnBase.ImmediateUpdateColumnFilterProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ImmediateUpdateColumnFilterProperty, value); }
		}

		/// <summary>
		/// Source form of ImmediateUpdateColumnFilter.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ImmediateUpdateColumnFilter")]
		[Category("Options Filter")]
		public MarkupExtension ImmediateUpdateColumnFilter_Source {
			get { return GetSource_(ColumnBase.ImmediateUpdateColumnFilterProperty); }
			set { SetSource(ColumnBase.ImmediateUpdateColumnFilterProperty, value); }
		}

		/// <summary>
		/// A plain bool under "Data".
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "IsSmart")]
		[Category("Data")]
		public bool IsSmart {
			get { return this.GetValue<bool>(ColumnBase.IsSmartProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.IsSmartProperty, value); }
		}

		/// <summary>
		/// Source counterpart of IsSmart.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "IsSmart")]
		[Category("Data")]
		public MarkupExtension IsSmart_Source {
			get { return GetSource_(ColumnBase.IsSmartProperty); }
			set { SetSource(ColumnBase.IsSmartProperty, value); }
		}

		/// <summary>
		/// A Style in the "Appearance " group, keyed by NewItemRowCellStyleProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "NewItemRowCellStyle")]
		[Category("Appearance ")]
		public Style NewItemRowCellStyle {
			get { return this.GetValue<Style>(ColumnBase.NewItemRowCellStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.NewItemRowCellStyleProperty, value); }
		}

		/// <summary>
		/// Source form of NewItemRowCellStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "NewItemRowCellStyle")]
		[Category("Appearance ")]
		public MarkupExtension NewItemRowCellStyle_Source {
			get { return GetSource_(ColumnBase.NewItemRowCellStyleProperty); }
			set { SetSource(ColumnBase.NewItemRowCellStyleProperty, value); }
		}

		/// <summary>
		/// "Appearance Print" is its own category string, with no trailing space, and it holds the
		/// three Print*Style members.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintCellStyle")]
		[Category("Appearance Print")]
		public Style PrintCellStyle {
			get { return this.GetValue<Style>(ColumnBase.PrintCellStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.PrintCellStyleProperty, value); }
		}

		/// <summary>
		/// Source counterpart of PrintCellStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintCellStyle")]
		[Category("Appearance Print")]
		public MarkupExtension PrintCellStyle_Source {
			get { return GetSource_(ColumnBase.PrintCellStyleProperty); }
			set { SetSource(ColumnBase.PrintCellStyleProperty, value); }
		}

		/// <summary>
		/// A Style for printed headers, stored apart from ColumnHeaderContentStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintColumnHeaderStyle")]
		[Category("Appearance Print")]
		public Style PrintColumnHeaderStyle {
			get { return this.GetValue<Style>(ColumnBase.PrintColumnHeaderStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.PrintColumnHeaderStyleProperty, value); }
		}

		/// <summary>
		/// Source form of PrintColumnHeaderStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintColumnHeaderStyle")]
		[Category("Appearance Print")]
		public MarkupExtension PrintColumnHeaderStyle_Source {
			get { return GetSource_(ColumnBase.PrintColumnHeaderStyleProperty); }
			set { SetSource(ColumnBase.PrintColumnHeaderStyleProperty, value); }
		}

		/// <summary>
		/// The last of the three print Style members.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintTotalSummaryStyle")]
		[Category("Appearance Print")]
		public Style PrintTotalSummaryStyle {
			get { return this.GetValue<Style>(ColumnBase.PrintTotalSummaryStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.PrintTotalSummaryStyleProperty, value); }
		}

		/// <summary>
		/// Source counterpart of PrintTotalSummaryStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "PrintTotalSummaryStyle")]
		[Category("Appearance Print")]
		public MarkupExtension PrintTotalSummaryStyle_Source {
			get { return GetSource_(ColumnBase.PrintTotalSummaryStyleProperty); }
			set { SetSource(ColumnBase.PrintTotalSummaryStyleProperty, value); }
		}

		/// <summary>
		/// A plain bool in "Editing". It is stored independently of the DefaultBoolean AllowEditing
		/// value; the two are not combined here.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ReadOnly")]
		public bool ReadOnly {
			get { return this.GetValue<bool>(ColumnBase.ReadOnlyProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ReadOnlyProperty, value); }
		}

		/// <summary>
		/// Source form of ReadOnly.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ReadOnly")]
		[Category("Editing")]
		public MarkupExtension ReadOnly_Source {
			get { return GetSource_(ColumnBase.ReadOnlyProperty); }
			set { SetSource(ColumnBase.ReadOnlyProperty, value); }
		}

		/// <summary>
		/// An uncategorized bool.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "RoundDateTimeForColumnFilter")]
		public bool RoundDateTimeForColumnFilter {
			get { return this.GetValue<bool>(ColumnBase.RoundDateTimeForColumnFilterProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.RoundDateTimeForColumnFilterProperty, value); }
		}

		/// <summary>
		/// Source counterpart of RoundDateTimeForColumnFilter.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "RoundDateTimeForColumnFilter")]
		public MarkupExtension RoundDateTimeForColumnFilter_Source {
			get { return GetSource_(ColumnBase.RoundDateTimeForColumnFilterProperty); }
			set { SetSource(ColumnBase.RoundDateTimeForColumnFilterProperty, value); }
		}

		/// <summary>
		/// DefaultBoolean for the checked filter popup. ShowAllTableValuesInFilterPopup below is a
		/// separate property of the same type.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowAllTableValuesInCheckedFilterPopup")]
		public DefaultBoolean ShowAllTableValuesInCheckedFilterPopup {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.ShowAllTableValuesInCheckedFilterPopupProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowAllTableValuesInCheckedFilterPopupProperty, value); }
		}

		/// <summary>
		/// Source form of ShowAllTableValuesInCheckedFilterPopup.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowAllTableValuesInCheckedFilterPopup")]
		public MarkupExtension ShowAllTableValuesInCheckedFilterPopup_Source {
			get { return GetSource_(ColumnBase.ShowAllTableValuesInCheckedFilterPopupProperty); }
			set { SetSource(ColumnBase.ShowAllTableValuesInCheckedFilterPopupProperty, value); }
		}

		/// <summary>
		/// DefaultBoolean for the non-checked filter popup, keyed by its own dependency property.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowAllTableValuesInFilterPopup")]
		public DefaultBoolean ShowAllTableValuesInFilterPopup {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.ShowAllTableValuesInFilterPopupProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowAllTableValuesInFilterPopupProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ShowAllTableValuesInFilterPopup.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowAllTableValuesInFilterPopup")]
		public MarkupExtension ShowAllTableValuesInFilterPopup_Source {
			get { return GetSource_(ColumnBase.ShowAllTableValuesInFilterPopupProperty); }
			set { SetSource(ColumnBase.ShowAllTableValuesInFilterPopupProperty, value); }
		}

		/// <summary>
		/// A nullable bool, so null can be stored alongside true and false.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowCriteriaInAutoFilterRow")]
		public bool? ShowCriteriaInAutoFilterRow {
			get { return this.GetValue<bool?>(ColumnBase.ShowCriteriaInAutoFilterRowProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowCriteriaInAutoFilterRowProperty, value); }
		}

		/// <summary>
		/// Source form of ShowCriteriaInAutoFilterRow.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowCriteriaInAutoFilterRow")]
		[Category("Options Filter")]
		public MarkupExtension ShowCriteriaInAutoFilterRow_Source {
			get { return GetSource_(ColumnBase.ShowCriteriaInAutoFilterRowProperty); }
			set { SetSource(ColumnBase.ShowCriteriaInAutoFilterRowProperty, value); }
		}

		/// <summary>
		/// A plain bool in "Options Filter".
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowEmptyDateFilter")]
		[Category("Options Filter")]
		public bool ShowEmptyDateFilter {
			get { return this.GetValue<bool>(ColumnBase.ShowEmptyDateFilterProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowEmptyDateFilterProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ShowEmptyDateFilter.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowEmptyDateFilter")]
		public MarkupExtension ShowEmptyDateFilter_Source {
			get { return GetSource_(ColumnBase.ShowEmptyDateFilterProperty); }
			set { SetSource(ColumnBase.ShowEmptyDateFilterProperty, value); }
		}

		/// <summary>
		/// The only pair in the "Options Column" category.
		/// </summary>
		[Category("Options Column")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowInColumnChooser")]
		public bool ShowInColumnChooser {
			get { return this.GetValue<bool>(ColumnBase.ShowInColumnChooserProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowInColumnChooserProperty, value); }
		}

		/// <summary>
		/// Source form of ShowInColumnChooser.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowInColumnChooser")]
		[Category("Options Column")]
		public MarkupExtension ShowInColumnChooser_Source {
			get { return GetSource_(ColumnBase.ShowInColumnChooserProperty); }
			set { SetSource(ColumnBase.ShowInColumnChooserProperty, value); }
		}

		/// <summary>
		/// A DefaultBoolean filed under "Layout".
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowValidationAttributeErrors")]
		public DefaultBoolean ShowValidationAttributeErrors {
			get { return this.GetValue<DefaultBoolean>(ColumnBase.ShowValidationAttributeErrorsProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.ShowValidationAttributeErrorsProperty, value); }
		}

		/// <summary>
		/// Source counterpart of ShowValidationAttributeErrors.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(ColumnBase), "ShowValidationAttributeErrors")]
		public MarkupExtension ShowValidationAttributeErrors_Source {
			get { return GetSource_(ColumnBase.ShowValidationAttributeErrorsProperty); }
			set { SetSource(ColumnBase.ShowValidationAttributeErrorsProperty, value); }
		}

		/// <summary>
		/// An uncategorized string, stored separately from FieldName.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortFieldName")]
		public string SortFieldName {
			get { return this.GetValue<string>(ColumnBase.SortFieldNameProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.SortFieldNameProperty, value); }
		}

		/// <summary>
		/// Source form of SortFieldName.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortFieldName")]
		public MarkupExtension SortFieldName_Source {
			get { return GetSource_(ColumnBase.SortFieldNameProperty); }
			set { SetSource(ColumnBase.SortFieldNameProperty, value); }
		}

		/// <summary>
		/// Browsable(false) hides this int from property grids. There is no EditorBrowsable
		/// attribute, so code completion still lists it.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortIndex")]
		[Browsable(false)]
		public int SortIndex {
			get { return this.GetValue<int>(ColumnBase.SortIndexProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.SortIndexProperty, value); }
		}

		/// <summary>
		/// Hidden from property grids like the plain SortIndex member.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortIndex")]
		[Browsable(false)]
		public MarkupExtension SortIndex_Source {
			get { return GetSource_(ColumnBase.SortIndexProperty); }
			set { SetSource(ColumnBase.SortIndexProperty, value); }
		}

		/// <summary>
		/// Enum-typed sort option in "Data", listed in designers, unlike SortIndex and SortOrder.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortMode")]
		[Category("Data")]
		public ColumnSortMode SortMode {
			get { return this.GetValue<ColumnSortMode>(ColumnBase.SortModeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.SortModeProperty, value); }
		}

		/// <summary>
		/// Source counterpart of SortMode.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "SortMode")]
		public MarkupExtension SortMode_Source {
			get { return GetSource_(ColumnBase.SortModeProperty); }
			set { SetSource(ColumnBase.SortModeProperty, value); }
		}

		/// <summary>
		/// Hidden from property grids with Browsable(false). ColumnSortOrder is read back through
		/// GetValue&lt;ColumnSortOrder&gt;.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortOrder")]
		[Browsable(false)]
		public ColumnSortOrder SortOrder {
			get { return this.GetValue<ColumnSortOrder>(ColumnBase.SortOrderProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.SortOrderProperty, value); }
		}

		/// <summary>
		/// Carries the same Browsable(false) as the plain SortOrder member.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "SortOrder")]
		[Browsable(false)]
		public MarkupExtension SortOrder_Source {
			get { return GetSource_(ColumnBase.SortOrderProperty); }
			set { SetSource(ColumnBase.SortOrderProperty, value); }
		}

		/// <summary>
		/// A plain bool under "Options Behavior", alongside AllowFocus.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "TabStop")]
		[Category("Options Behavior")]
		public bool TabStop {
			get { return this.GetValue<bool>(ColumnBase.TabStopProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.TabStopProperty, value); }
		}

		/// <summary>
		/// Source form of TabStop.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(ColumnBase), "TabStop")]
		public MarkupExtension TabStop_Source {
			get { return GetSource_(ColumnBase.TabStopProperty); }
			set { SetSource(ColumnBase.TabStopProperty, value); }
		}

		/// <summary>
		/// A Style in the "Appearance " group, separate from PrintTotalSummaryStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "TotalSummaryContentStyle")]
		[Category("Appearance ")]
		public Style TotalSummaryContentStyle {
			get { return this.GetValue<Style>(ColumnBase.TotalSummaryContentStyleProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.TotalSummaryContentStyleProperty, value); }
		}

		/// <summary>
		/// Source counterpart of TotalSummaryContentStyle.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(ColumnBase), "TotalSummaryContentStyle")]
		public MarkupExtension TotalSummaryContentStyle_Source {
			get { return GetSource_(ColumnBase.TotalSummaryContentStyleProperty); }
			set { SetSource(ColumnBase.TotalSummaryContentStyleProperty, value); }
		}

		/// <summary>
		/// The expression is kept as a plain string. This member does not parse or validate it
		/// before SetValue.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "UnboundExpression")]
		public string UnboundExpression {
			get { return this.GetValue<string>(ColumnBase.UnboundExpressionProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.UnboundExpressionProperty, value); }
		}

		/// <summary>
		/// Source form of UnboundExpression.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "UnboundExpression")]
		[Category("Data")]
		public MarkupExtension UnboundExpression_Source {
			get { return GetSource_(ColumnBase.UnboundExpressionProperty); }
			set { SetSource(ColumnBase.UnboundExpressionProperty, value); }
		}

		/// <summary>
		/// Enum-typed member stored under UnboundTypeProperty, independent of UnboundExpression.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColumnBase), "UnboundType")]
		public UnboundColumnType UnboundType {
			get { return this.GetValue<UnboundColumnType>(ColumnBase.UnboundTypeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.UnboundTypeProperty, value); }
		}

		/// <summary>
		/// Source counterpart of UnboundType.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "UnboundType")]
		[Category("Data")]
		public MarkupExtension UnboundType_Source {
			get { return GetSource_(ColumnBase.UnboundTypeProperty); }
			set { SetSource(ColumnBase.UnboundTypeProperty, value); }
		}

		/// <summary>
		/// An uncategorized enum-typed member. It follows the same getter and setter pattern as the
		/// rest.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderPresenterType")]
		public HeaderPresenterType HeaderPresenterType {
			get { return this.GetValue<HeaderPresenterType>(ColumnBase.HeaderPresenterTypeProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.HeaderPresenterTypeProperty, value); }
		}

		/// <summary>
		/// Source form of HeaderPresenterType.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "HeaderPresenterType")]
		public MarkupExtension HeaderPresenterType_Source {
			get { return GetSource_(ColumnBase.HeaderPresenterTypeProperty); }
			set { SetSource(ColumnBase.HeaderPresenterTypeProperty, value); }
		}

		/// <summary>
		/// A plain int with no category, passed to SetValue without range checks.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "NavigationIndex")]
		public int NavigationIndex {
			get { return this.GetValue<int>(ColumnBase.NavigationIndexProperty, typeof(ColumnBase)); }
			set { SetValue(ColumnBase.NavigationIndexProperty, value); }
		}

		/// <summary>
		/// Source counterpart of NavigationIndex. Like every other _Source member, it shares its
		/// dependency property with the plain member above.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnBase), "NavigationIndex")]
		public MarkupExtension NavigationIndex_Source {
			get { return GetSource_(ColumnBase.NavigationIndexProperty); }
			set { SetSource(ColumnBase.NavigationIndexProperty, value); }
		}
	}
}
