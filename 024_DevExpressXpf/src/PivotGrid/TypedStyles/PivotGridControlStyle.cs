/*
 * Exposes PivotGridControl settings as strongly typed properties of a style object, so a style can
 * name each setting with a compiler-checked member and value type instead of a string setter. The
 * class is split into two partial parts: the first reports PivotGridControl as the target type,
 * and the second adds the settings. Most settings come as a pair. The first member is a typed
 * property whose getter and setter hand a static PivotGridControl key field to the inherited
 * GetValue and SetValue. The second is a _Source property of type MarkupExtension that passes the
 * same key to GetSource_ and SetSource. None of these accessors declares a field, so anything
 * stored lives in the inherited base class, looked up by the key each accessor passes.
 */
using System;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.PivotGrid.TypedStyles {
	public partial class PivotGridControlStyle : System.Windows.Controls.TypedStyles.ControlStyle {
		/// <summary>
		/// Overrides the base-class hook that reports which control this style is for. Every getter
		/// below also passes typeof(PivotGridControl) to GetValue, so if this class is ever
		/// retargeted, this return value and the type passed in each getter must change together.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(PivotGridControl);
		}
	}
}

namespace DevExpress.Xpf.PivotGrid.TypedStyles {
	public partial class PivotGridControlStyle {
		/// <summary>
		/// DXTypedStyleDescription ties the style member to the control member through nameof, so
		/// renaming or removing AllowConditionalFormattingManager on PivotGridControl breaks
		/// compilation here instead of leaving a stale name. Category is the standard
		/// component-model grouping that designers show in a property grid.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowConditionalFormattingManager)), System.ComponentModel.Category("Conditional Formatting")]
		public bool AllowConditionalFormattingManager {
			// The generic argument fixes the return type. It must agree with the type of the
			// setting behind AllowConditionalFormattingManagerProperty, and the type passed as the
			// second argument is the same one GetTargetType reports.
			get { return GetValue<bool>(PivotGridControl.AllowConditionalFormattingManagerProperty, typeof(PivotGridControl)); }
			// The value is forwarded unchanged, with no check in this accessor. Any rule on what
			// the setting may hold is left to SetValue and the control.
			set { SetValue(PivotGridControl.AllowConditionalFormattingManagerProperty, value); }
		}
		/// <summary>
		/// This companion of the setting above takes a MarkupExtension, such as a Binding or a
		/// resource reference, instead of a plain bool. It carries the same attribute arguments, so
		/// a designer lists both members of the pair under one category.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowConditionalFormattingManager)), System.ComponentModel.Category("Conditional Formatting")]
		public System.Windows.Markup.MarkupExtension AllowConditionalFormattingManager_Source {
			// GetSource_ is called through base explicitly and is given the same key as the typed
			// getter above. Both members therefore address one control setting, seen either as a
			// value or as the extension that supplies it.
			get { return base.GetSource_(PivotGridControl.AllowConditionalFormattingManagerProperty); }
			// Assigning both the typed member and this _Source member on one style writes to the
			// same key twice. Which of the two takes effect is settled in the base class, not
			// here.
			set { base.SetSource(PivotGridControl.AllowConditionalFormattingManagerProperty, value); }
		}
		/// <summary>
		/// Same two-member pattern, keyed by AllowConditionalFormattingMenuProperty. If one
		/// accessor of a pair is given a different key from the others, the getter would report a
		/// different setting from the one the setter writes.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowConditionalFormattingMenu)), System.ComponentModel.Category("Conditional Formatting")]
		public bool AllowConditionalFormattingMenu {
			// The read goes through the inherited GetValue with bool as the result type, so the
			// return value is the bool that method yields for this key.
			get { return GetValue<bool>(PivotGridControl.AllowConditionalFormattingMenuProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowConditionalFormattingMenuProperty, value); }
		}
		/// <summary>
		/// The Category string is repeated on both members of a pair. Editing it on only one of
		/// them would split the pair across two designer groups.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowConditionalFormattingMenu)), System.ComponentModel.Category("Conditional Formatting")]
		public System.Windows.Markup.MarkupExtension AllowConditionalFormattingMenu_Source {
			get { return base.GetSource_(PivotGridControl.AllowConditionalFormattingMenuProperty); }
			set { base.SetSource(PivotGridControl.AllowConditionalFormattingMenuProperty, value); }
		}
		/// <summary>
		/// This setting is grouped under Data Options while its neighbours use Customization
		/// Options. The grouping follows the Category string alone, not the alphabetical order in
		/// which the members are declared.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowCrossGroupVariation)), System.ComponentModel.Category("Data Options")]
		public bool AllowCrossGroupVariation {
			// Reads the setting keyed by AllowCrossGroupVariationProperty. The getter, the setter
			// and both _Source accessors below all use this same key.
			get { return GetValue<bool>(PivotGridControl.AllowCrossGroupVariationProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowCrossGroupVariationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowCrossGroupVariation)), System.ComponentModel.Category("Data Options")]
		public System.Windows.Markup.MarkupExtension AllowCrossGroupVariation_Source {
			get { return base.GetSource_(PivotGridControl.AllowCrossGroupVariationProperty); }
			set { base.SetSource(PivotGridControl.AllowCrossGroupVariationProperty, value); }
		}
		/// <summary>
		/// Customization Options groups the run of Allow settings that follows. Each is a bool with
		/// its own key field on PivotGridControl.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowCustomizationForm)), System.ComponentModel.Category("Customization Options")]
		public bool AllowCustomizationForm {
			get { return GetValue<bool>(PivotGridControl.AllowCustomizationFormProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowCustomizationFormProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowCustomizationForm)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowCustomizationForm_Source {
			// Returns the extension recorded for AllowCustomizationFormProperty, or whatever
			// GetSource_ yields when only a plain value or nothing was set.
			get { return base.GetSource_(PivotGridControl.AllowCustomizationFormProperty); }
			set { base.SetSource(PivotGridControl.AllowCustomizationFormProperty, value); }
		}
		/// <summary>
		/// The pair for AllowDrag follows the same pattern. The typed setter stores a bool, and the
		/// _Source setter stores an extension for the same key.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowDrag)), System.ComponentModel.Category("Customization Options")]
		public bool AllowDrag {
			get { return GetValue<bool>(PivotGridControl.AllowDragProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowDragProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowDrag)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowDrag_Source {
			get { return base.GetSource_(PivotGridControl.AllowDragProperty); }
			set { base.SetSource(PivotGridControl.AllowDragProperty, value); }
		}
		/// <summary>
		/// The key field names are the member names with Property appended. nameof in the attribute
		/// and the key in each accessor must both point at the same control member.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowDragInCustomizationForm)), System.ComponentModel.Category("Customization Options")]
		public bool AllowDragInCustomizationForm {
			get { return GetValue<bool>(PivotGridControl.AllowDragInCustomizationFormProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowDragInCustomizationFormProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowDragInCustomizationForm)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowDragInCustomizationForm_Source {
			get { return base.GetSource_(PivotGridControl.AllowDragInCustomizationFormProperty); }
			set { base.SetSource(PivotGridControl.AllowDragInCustomizationFormProperty, value); }
		}
		/// <summary>
		/// The AllowExpand pair uses the same pattern under Customization Options.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowExpand)), System.ComponentModel.Category("Customization Options")]
		public bool AllowExpand {
			get { return GetValue<bool>(PivotGridControl.AllowExpandProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowExpandProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowExpand)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowExpand_Source {
			get { return base.GetSource_(PivotGridControl.AllowExpandProperty); }
			set { base.SetSource(PivotGridControl.AllowExpandProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowExpandOnDoubleClick)), System.ComponentModel.Category("Customization Options")]
		public bool AllowExpandOnDoubleClick {
			// Reads the setting keyed by AllowExpandOnDoubleClickProperty, with bool as the result
			// type, the same as the other Allow flags in this group.
			get { return GetValue<bool>(PivotGridControl.AllowExpandOnDoubleClickProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowExpandOnDoubleClickProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowExpandOnDoubleClick)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowExpandOnDoubleClick_Source {
			get { return base.GetSource_(PivotGridControl.AllowExpandOnDoubleClickProperty); }
			set { base.SetSource(PivotGridControl.AllowExpandOnDoubleClickProperty, value); }
		}
		/// <summary>
		/// The AllowFilter pair keeps the same pattern. Only the key and the nameof argument differ
		/// from the pairs around it.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowFilter)), System.ComponentModel.Category("Customization Options")]
		public bool AllowFilter {
			get { return GetValue<bool>(PivotGridControl.AllowFilterProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowFilterProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowFilter)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowFilter_Source {
			get { return base.GetSource_(PivotGridControl.AllowFilterProperty); }
			set { base.SetSource(PivotGridControl.AllowFilterProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowFilterInFieldList)), System.ComponentModel.Category("Customization Options")]
		public bool AllowFilterInFieldList {
			// The getter passes AllowFilterInFieldListProperty, and the setter below passes the
			// same field.
			get { return GetValue<bool>(PivotGridControl.AllowFilterInFieldListProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowFilterInFieldListProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowFilterInFieldList)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowFilterInFieldList_Source {
			get { return base.GetSource_(PivotGridControl.AllowFilterInFieldListProperty); }
			set { base.SetSource(PivotGridControl.AllowFilterInFieldListProperty, value); }
		}
		/// <summary>
		/// This setting is typed as the AllowHideFieldsType enum rather than bool, so both the
		/// property type and GetValue's generic argument name that enum. The two must stay
		/// identical.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowHideFields)), System.ComponentModel.Category("Customization Options")]
		public AllowHideFieldsType AllowHideFields {
			get { return GetValue<AllowHideFieldsType>(PivotGridControl.AllowHideFieldsProperty, typeof(PivotGridControl)); }
			// C# allows any integer to be cast to an enum type, and the setter forwards whatever
			// AllowHideFieldsType value it receives without comparing it to the declared members.
			set { SetValue(PivotGridControl.AllowHideFieldsProperty, value); }
		}
		/// <summary>
		/// The _Source member stays typed as MarkupExtension even though the typed member is an
		/// enum. The extension's result is not checked against AllowHideFieldsType here.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowHideFields)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowHideFields_Source {
			get { return base.GetSource_(PivotGridControl.AllowHideFieldsProperty); }
			set { base.SetSource(PivotGridControl.AllowHideFieldsProperty, value); }
		}
		/// <summary>
		/// This setting is placed under Behavior Options, a group separate from the Customization
		/// Options pairs on either side of it.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowMRUFilterList)), System.ComponentModel.Category("Behavior Options")]
		public bool AllowMRUFilterList {
			get { return GetValue<bool>(PivotGridControl.AllowMRUFilterListProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowMRUFilterListProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowMRUFilterList)), System.ComponentModel.Category("Behavior Options")]
		public System.Windows.Markup.MarkupExtension AllowMRUFilterList_Source {
			get { return base.GetSource_(PivotGridControl.AllowMRUFilterListProperty); }
			set { base.SetSource(PivotGridControl.AllowMRUFilterListProperty, value); }
		}
		/// <summary>
		/// The AllowPrefilter pair uses the same pattern, filed under Customization Options.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowPrefilter)), System.ComponentModel.Category("Customization Options")]
		public bool AllowPrefilter {
			get { return GetValue<bool>(PivotGridControl.AllowPrefilterProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowPrefilterProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowPrefilter)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowPrefilter_Source {
			get { return base.GetSource_(PivotGridControl.AllowPrefilterProperty); }
			set { base.SetSource(PivotGridControl.AllowPrefilterProperty, value); }
		}
		/// <summary>
		/// The AllowResizing pair reads and writes the key AllowResizingProperty in all four
		/// accessors.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowResizing)), System.ComponentModel.Category("Customization Options")]
		public bool AllowResizing {
			get { return GetValue<bool>(PivotGridControl.AllowResizingProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowResizingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowResizing)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowResizing_Source {
			get { return base.GetSource_(PivotGridControl.AllowResizingProperty); }
			set { base.SetSource(PivotGridControl.AllowResizingProperty, value); }
		}
		/// <summary>
		/// The AllowSort, AllowSortBySummary and AllowSortInFieldList pairs differ only in their
		/// key fields. A copy-paste edit must update the nameof argument, both attribute lines and
		/// all four key references.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSort)), System.ComponentModel.Category("Customization Options")]
		public bool AllowSort {
			get { return GetValue<bool>(PivotGridControl.AllowSortProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowSortProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSort)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowSort_Source {
			get { return base.GetSource_(PivotGridControl.AllowSortProperty); }
			set { base.SetSource(PivotGridControl.AllowSortProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSortBySummary)), System.ComponentModel.Category("Customization Options")]
		public bool AllowSortBySummary {
			// Reads the setting keyed by AllowSortBySummaryProperty, with bool as the result type.
			get { return GetValue<bool>(PivotGridControl.AllowSortBySummaryProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowSortBySummaryProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSortBySummary)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowSortBySummary_Source {
			get { return base.GetSource_(PivotGridControl.AllowSortBySummaryProperty); }
			set { base.SetSource(PivotGridControl.AllowSortBySummaryProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSortInFieldList)), System.ComponentModel.Category("Customization Options")]
		public bool AllowSortInFieldList {
			// The getter passes AllowSortInFieldListProperty together with the target type, the
			// same as every other typed getter in this class.
			get { return GetValue<bool>(PivotGridControl.AllowSortInFieldListProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.AllowSortInFieldListProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AllowSortInFieldList)), System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowSortInFieldList_Source {
			get { return base.GetSource_(PivotGridControl.AllowSortInFieldListProperty); }
			set { base.SetSource(PivotGridControl.AllowSortInFieldListProperty, value); }
		}
		/// <summary>
		/// A nullable bool lets a style hold three states: true, false or null. Because GetValue is
		/// asked for bool?, null is a possible result here, unlike the plain bool settings above.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AutoExpandGroups)), System.ComponentModel.Category("Data Options")]
		public bool? AutoExpandGroups {
			get { return GetValue<bool?>(PivotGridControl.AutoExpandGroupsProperty, typeof(PivotGridControl)); }
			// Assigning null is accepted by the type and is forwarded to SetValue as is.
			set { SetValue(PivotGridControl.AutoExpandGroupsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.AutoExpandGroups)), System.ComponentModel.Category("Data Options")]
		public System.Windows.Markup.MarkupExtension AutoExpandGroups_Source {
			get { return base.GetSource_(PivotGridControl.AutoExpandGroupsProperty); }
			set { base.SetSource(PivotGridControl.AutoExpandGroupsProperty, value); }
		}
		/// <summary>
		/// BestFitArea, BestFitMaxRowCount and BestFitMode form a group under BestFit Options. They
		/// are typed as an enum, an int and an enum respectively.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitArea)), System.ComponentModel.Category("BestFit Options")]
		public FieldBestFitArea BestFitArea {
			get { return GetValue<FieldBestFitArea>(PivotGridControl.BestFitAreaProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.BestFitAreaProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitArea)), System.ComponentModel.Category("BestFit Options")]
		public System.Windows.Markup.MarkupExtension BestFitArea_Source {
			get { return base.GetSource_(PivotGridControl.BestFitAreaProperty); }
			set { base.SetSource(PivotGridControl.BestFitAreaProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitMaxRowCount)), System.ComponentModel.Category("BestFit Options")]
		public int BestFitMaxRowCount {
			// The count is a plain int with no bounds applied in this accessor. For example, 0 or
			// -1 would reach SetValue exactly as given, so any limit lives outside this class.
			get { return GetValue<int>(PivotGridControl.BestFitMaxRowCountProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.BestFitMaxRowCountProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitMaxRowCount)), System.ComponentModel.Category("BestFit Options")]
		public System.Windows.Markup.MarkupExtension BestFitMaxRowCount_Source {
			get { return base.GetSource_(PivotGridControl.BestFitMaxRowCountProperty); }
			set { base.SetSource(PivotGridControl.BestFitMaxRowCountProperty, value); }
		}
		/// <summary>
		/// The enum type is written fully qualified in both the property type and the generic
		/// argument. Both spellings must name the same type for the getter to compile.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitMode)), System.ComponentModel.Category("BestFit Options")]
		public DevExpress.Xpf.Core.BestFitMode BestFitMode {
			get { return GetValue<DevExpress.Xpf.Core.BestFitMode>(PivotGridControl.BestFitModeProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.BestFitModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.BestFitMode)), System.ComponentModel.Category("BestFit Options")]
		public System.Windows.Markup.MarkupExtension BestFitMode_Source {
			get { return base.GetSource_(PivotGridControl.BestFitModeProperty); }
			set { base.SetSource(PivotGridControl.BestFitModeProperty, value); }
		}
		/// <summary>
		/// Brush is a reference type, so null can be assigned. The setter passes it to SetValue
		/// without any check.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellBackground {
			// The Brush settings all share this shape: the getter reads with
			// System.Windows.Media.Brush as the result type, and the key names which cell state
			// the brush is for.
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellBackgroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellBackgroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellBackground_Source {
			get { return base.GetSource_(PivotGridControl.CellBackgroundProperty); }
			set { base.SetSource(PivotGridControl.CellBackgroundProperty, value); }
		}
		/// <summary>
		/// The CellForeground pair uses the same Brush pattern as CellBackground, with its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellForeground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellForegroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellForegroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellForeground_Source {
			get { return base.GetSource_(PivotGridControl.CellForegroundProperty); }
			set { base.SetSource(PivotGridControl.CellForegroundProperty, value); }
		}
		/// <summary>
		/// The selected-cell brushes are separate settings with their own keys, so styling
		/// CellBackground does not set CellSelectedBackground.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellSelectedBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellSelectedBackground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellSelectedBackgroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellSelectedBackgroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellSelectedBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellSelectedBackground_Source {
			get { return base.GetSource_(PivotGridControl.CellSelectedBackgroundProperty); }
			set { base.SetSource(PivotGridControl.CellSelectedBackgroundProperty, value); }
		}
		/// <summary>
		/// The CellSelectedForeground pair follows the Brush pattern, keyed by
		/// CellSelectedForegroundProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellSelectedForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellSelectedForeground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellSelectedForegroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellSelectedForegroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellSelectedForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellSelectedForeground_Source {
			get { return base.GetSource_(PivotGridControl.CellSelectedForegroundProperty); }
			set { base.SetSource(PivotGridControl.CellSelectedForegroundProperty, value); }
		}
		/// <summary>
		/// CellStyle holds a whole System.Windows.Style, so this typed style can carry an ordinary
		/// WPF style for cells. It is grouped under Templates, not Brushes.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellStyle)), System.ComponentModel.Category("Templates")]
		public System.Windows.Style CellStyle {
			// A Style object assigned here is the same reference that goes to SetValue. This
			// accessor makes no copy of it.
			get { return GetValue<System.Windows.Style>(PivotGridControl.CellStyleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellStyle)), System.ComponentModel.Category("Templates")]
		public System.Windows.Markup.MarkupExtension CellStyle_Source {
			get { return base.GetSource_(PivotGridControl.CellStyleProperty); }
			set { base.SetSource(PivotGridControl.CellStyleProperty, value); }
		}
		/// <summary>
		/// The four CellTotal brushes mirror the four plain cell brushes. They form their own set
		/// of keys, so each must be assigned separately.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellTotalBackground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalBackgroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellTotalBackgroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellTotalBackground_Source {
			get { return base.GetSource_(PivotGridControl.CellTotalBackgroundProperty); }
			set { base.SetSource(PivotGridControl.CellTotalBackgroundProperty, value); }
		}
		/// <summary>
		/// The CellTotalForeground pair uses the same Brush pattern, keyed by
		/// CellTotalForegroundProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellTotalForeground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalForegroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellTotalForegroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellTotalForeground_Source {
			get { return base.GetSource_(PivotGridControl.CellTotalForegroundProperty); }
			set { base.SetSource(PivotGridControl.CellTotalForegroundProperty, value); }
		}
		/// <summary>
		/// The CellTotalSelectedBackground pair uses the same Brush pattern, keyed by
		/// CellTotalSelectedBackgroundProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalSelectedBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellTotalSelectedBackground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalSelectedBackgroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellTotalSelectedBackgroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalSelectedBackground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellTotalSelectedBackground_Source {
			get { return base.GetSource_(PivotGridControl.CellTotalSelectedBackgroundProperty); }
			set { base.SetSource(PivotGridControl.CellTotalSelectedBackgroundProperty, value); }
		}
		/// <summary>
		/// The CellTotalSelectedForeground pair follows the same Brush pattern and ends the Brushes
		/// group.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalSelectedForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Media.Brush CellTotalSelectedForeground {
			get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalSelectedForegroundProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.CellTotalSelectedForegroundProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.CellTotalSelectedForeground)), System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension CellTotalSelectedForeground_Source {
			get { return base.GetSource_(PivotGridControl.CellTotalSelectedForegroundProperty); }
			set { base.SetSource(PivotGridControl.CellTotalSelectedForegroundProperty, value); }
		}
		/// <summary>
		/// The settings from here on are grouped under ChartDataSource Options. ChartAutoTranspose
		/// is a bool, and the rest are enums.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartAutoTranspose)), System.ComponentModel.Category("ChartDataSource Options")]
		public bool ChartAutoTranspose {
			get { return GetValue<bool>(PivotGridControl.ChartAutoTransposeProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.ChartAutoTransposeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartAutoTranspose)), System.ComponentModel.Category("ChartDataSource Options")]
		public System.Windows.Markup.MarkupExtension ChartAutoTranspose_Source {
			get { return base.GetSource_(PivotGridControl.ChartAutoTransposeProperty); }
			set { base.SetSource(PivotGridControl.ChartAutoTransposeProperty, value); }
		}
		/// <summary>
		/// The property type and GetValue's generic argument are both PivotChartDataProvideMode.
		/// Changing one without the other would not compile, because the getter's return type must
		/// match.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartDataProvideMode)), System.ComponentModel.Category("ChartDataSource Options")]
		public PivotChartDataProvideMode ChartDataProvideMode {
			get { return GetValue<PivotChartDataProvideMode>(PivotGridControl.ChartDataProvideModeProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.ChartDataProvideModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartDataProvideMode)), System.ComponentModel.Category("ChartDataSource Options")]
		public System.Windows.Markup.MarkupExtension ChartDataProvideMode_Source {
			get { return base.GetSource_(PivotGridControl.ChartDataProvideModeProperty); }
			set { base.SetSource(PivotGridControl.ChartDataProvideModeProperty, value); }
		}
		/// <summary>
		/// The ChartDataProvidePriority pair uses the same enum pattern, keyed by
		/// ChartDataProvidePriorityProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartDataProvidePriority)), System.ComponentModel.Category("ChartDataSource Options")]
		public PivotChartDataProvidePriority ChartDataProvidePriority {
			get { return GetValue<PivotChartDataProvidePriority>(PivotGridControl.ChartDataProvidePriorityProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.ChartDataProvidePriorityProperty, value); }
		}
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartDataProvidePriority)), System.ComponentModel.Category("ChartDataSource Options")]
		public System.Windows.Markup.MarkupExtension ChartDataProvidePriority_Source {
			get { return base.GetSource_(PivotGridControl.ChartDataProvidePriorityProperty); }
			set { base.SetSource(PivotGridControl.ChartDataProvidePriorityProperty, value); }
		}
		/// <summary>
		/// This enum setting is read and written through ChartFieldValuesProvideModeProperty, using
		/// the same GetValue and SetValue calls as every typed member above.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), nameof(PivotGridControl.ChartFieldValuesProvideMode)), System.ComponentModel.Category("ChartDataSource Options")]
		public PivotChartFieldValuesProvideMode ChartFieldValuesProvideMode {
			get { return GetValue<PivotChartFieldValuesProvideMode>(PivotGridControl.ChartFieldValuesProvideModeProperty, typeof(PivotGridControl)); }
			// The value is handed to SetValue unchanged, under the same key the getter reads.
			set { SetValue(PivotGridControl.ChartFieldValuesProvideModeProperty, value); }
		}
	}
}
