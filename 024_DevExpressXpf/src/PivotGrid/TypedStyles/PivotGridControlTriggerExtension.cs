/*
 * Exposes the dependency properties of PivotGridControl as typed CLR properties on a control
 * trigger extension, so trigger setters can name each one with a compile-time type. Each getter
 * calls the inherited GetValue<T> with the matching PivotGridControl dependency-property field and
 * typeof(PivotGridControl), and each setter passes that same field and the assigned value to the
 * inherited SetValue. The class declares no fields of its own, so all storage sits behind those
 * two base calls. Attributes carry only designer metadata: DXTypedStyleDescription names the
 * mirrored PivotGridControl member, Category groups members in property grids, and Browsable or
 * EditorBrowsable hide a few. Nothing here enforces an order of assignment or links one property
 * to another.
 */
namespace DevExpress.Xpf.PivotGrid.TypedStyles {
    using System;
    using DevExpress.Xpf.TypedStyles;
    using System.Windows;
    using System.Windows.Media;
    using DevExpress.Xpf.PivotGrid;
    using System.Windows.Controls;
    using DevExpress.Xpf.Core;
    /// <summary>
    /// Derives from the ControlTriggerExtension named by its full namespace and adds no
    /// constructor, field or override; every member below is a get/set pair over the base
    /// GetValue&lt;T&gt; and SetValue, so any change to how values are read or stored belongs in
    /// the base, not in this class.
    /// </summary>
    public class PivotGridControlTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension {
        /// <summary>
        /// In every member the DXTypedStyleDescription string, the property name and the
        /// PivotGridControl field share one stem; keep all three in step when adding or renaming,
        /// since a mismatched field would quietly read or write a different dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowConditionalFormattingManager")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public bool AllowConditionalFormattingManager {
            // Reading passes the dependency-property field plus the owner type to GetValue, and
            // the type argument bool sets the type the result comes back as; every getter below
            // has this shape with its own field and type argument.
            get { return GetValue<bool>(PivotGridControl.AllowConditionalFormattingManagerProperty, typeof(PivotGridControl)); }
            // Writing hands the same field and the assigned value to SetValue without the owner
            // type and without any check, so whatever the trigger assigns is forwarded unchanged.
            set { SetValue(PivotGridControl.AllowConditionalFormattingManagerProperty, value); }
        }
        /// <summary>
        /// Shares the Conditional Formatting category with AllowConditionalFormattingManager but
        /// wraps a separate dependency property, so assigning one never changes the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowConditionalFormattingMenu")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public bool AllowConditionalFormattingMenu {
            get { return GetValue<bool>(PivotGridControl.AllowConditionalFormattingMenuProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowConditionalFormattingMenuProperty, value); }
        }
        /// <summary>
        /// Filed under Data Options rather than with the Customization Options flags around it; the
        /// Category string only moves the entry in a designer grid and has no effect when the
        /// trigger runs.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowCrossGroupVariation")]
        [System.ComponentModel.Category("Data Options")]
        public bool AllowCrossGroupVariation {
            get { return GetValue<bool>(PivotGridControl.AllowCrossGroupVariationProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowCrossGroupVariationProperty, value); }
        }
        /// <summary>
        /// Opens a run of plain bool flags in Customization Options; as non-nullable bools they
        /// carry only true or false, with no unset state expressible through this wrapper.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowCustomizationForm")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowCustomizationForm {
            get { return GetValue<bool>(PivotGridControl.AllowCustomizationFormProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowCustomizationFormProperty, value); }
        }
        /// <summary>
        /// Wraps AllowDragProperty only; AllowDragInCustomizationForm below is its own dependency
        /// property, so a trigger meant to affect both kinds of dragging must set both.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowDrag")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowDrag {
            get { return GetValue<bool>(PivotGridControl.AllowDragProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowDragProperty, value); }
        }
        /// <summary>
        /// Separate from AllowDrag above; its setter writes only
        /// AllowDragInCustomizationFormProperty and leaves the general drag flag as it was.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowDragInCustomizationForm")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowDragInCustomizationForm {
            get { return GetValue<bool>(PivotGridControl.AllowDragInCustomizationFormProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowDragInCustomizationFormProperty, value); }
        }
        /// <summary>
        /// Paired by name with AllowExpandOnDoubleClick; the two stems differ only by suffix, so
        /// check the field reference carefully when editing either accessor.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowExpand")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowExpand {
            get { return GetValue<bool>(PivotGridControl.AllowExpandProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowExpandProperty, value); }
        }
        /// <summary>
        /// Independent of AllowExpand; setting this one to true through a trigger does not set
        /// AllowExpand, and no check here relates the two values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowExpandOnDoubleClick")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowExpandOnDoubleClick {
            get { return GetValue<bool>(PivotGridControl.AllowExpandOnDoubleClickProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowExpandOnDoubleClickProperty, value); }
        }
        /// <summary>
        /// Wraps AllowFilterProperty; AllowFilterInFieldList and AllowPrefilter are distinct flags
        /// further on and are not touched by this setter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowFilter")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowFilter {
            get { return GetValue<bool>(PivotGridControl.AllowFilterProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowFilterProperty, value); }
        }
        /// <summary>
        /// Field-list counterpart of AllowFilter; each flag maps to its own field, so one may be
        /// true while the other is false.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowFilterInFieldList")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowFilterInFieldList {
            get { return GetValue<bool>(PivotGridControl.AllowFilterInFieldListProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowFilterInFieldListProperty, value); }
        }
        /// <summary>
        /// The first non-bool member: typed AllowHideFieldsType, and the getter's type argument
        /// names the same enum; if the enum type changes, both the property type and the GetValue
        /// argument must change together.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowHideFields")]
        [System.ComponentModel.Category("Customization Options")]
        public AllowHideFieldsType AllowHideFields {
            get { return GetValue<AllowHideFieldsType>(PivotGridControl.AllowHideFieldsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowHideFieldsProperty, value); }
        }
        /// <summary>
        /// Behavior Options flag; MRUFilterListCount further down is a separate int property, and
        /// this wrapper sets no count when the flag turns on.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowMRUFilterList")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool AllowMRUFilterList {
            get { return GetValue<bool>(PivotGridControl.AllowMRUFilterListProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowMRUFilterListProperty, value); }
        }
        /// <summary>
        /// Prefilter members are spread over several categories (this one Customization Options,
        /// IsPrefilterEnabled and PrefilterString under Data, IsPrefilterVisible under Layout), and
        /// each maps to a field of its own.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowPrefilter")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowPrefilter {
            get { return GetValue<bool>(PivotGridControl.AllowPrefilterProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowPrefilterProperty, value); }
        }
        /// <summary>
        /// Plain bool in Customization Options; reading it when no trigger or setter has assigned
        /// it returns whatever GetValue&lt;bool&gt; yields for the field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowResizing")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowResizing {
            get { return GetValue<bool>(PivotGridControl.AllowResizingProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowResizingProperty, value); }
        }
        /// <summary>
        /// General sort flag; AllowSortBySummary and AllowSortInFieldList that follow are separate
        /// fields, so disabling this one through a trigger leaves them unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowSort")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowSort {
            get { return GetValue<bool>(PivotGridControl.AllowSortProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowSortProperty, value); }
        }
        /// <summary>
        /// Independent of AllowSort; its setter writes only AllowSortBySummaryProperty, and
        /// SortBySummaryDefaultOrder further down is another separate member.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowSortBySummary")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowSortBySummary {
            get { return GetValue<bool>(PivotGridControl.AllowSortBySummaryProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowSortBySummaryProperty, value); }
        }
        /// <summary>
        /// Field-list variant of the sort flags, written to AllowSortInFieldListProperty alone.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AllowSortInFieldList")]
        [System.ComponentModel.Category("Customization Options")]
        public bool AllowSortInFieldList {
            get { return GetValue<bool>(PivotGridControl.AllowSortInFieldListProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AllowSortInFieldListProperty, value); }
        }
        /// <summary>
        /// The only nullable flag in the class: both the property and the GetValue type argument
        /// use Boolean?, so null can be read and assigned as a third state besides true and false.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "AutoExpandGroups")]
        [System.ComponentModel.Category("Data Options")]
        public Boolean? AutoExpandGroups {
            get { return GetValue<System.Boolean?>(PivotGridControl.AutoExpandGroupsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.AutoExpandGroupsProperty, value); }
        }
        /// <summary>
        /// First of three BestFit Options members; BestFitArea and BestFitMode are enums and
        /// BestFitMaxRowCount is an int, each stored in its own field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "BestFitArea")]
        [System.ComponentModel.Category("BestFit Options")]
        public FieldBestFitArea BestFitArea {
            get { return GetValue<FieldBestFitArea>(PivotGridControl.BestFitAreaProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.BestFitAreaProperty, value); }
        }
        /// <summary>
        /// An int read through GetValue&lt;System.Int32&gt;; no bounds check happens here, so zero
        /// or a negative count reaches SetValue exactly as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "BestFitMaxRowCount")]
        [System.ComponentModel.Category("BestFit Options")]
        public int BestFitMaxRowCount {
            get { return GetValue<System.Int32>(PivotGridControl.BestFitMaxRowCountProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.BestFitMaxRowCountProperty, value); }
        }
        /// <summary>
        /// The property shares its name with its type, so both the declaration and the getter spell
        /// out DevExpress.Xpf.Core.BestFitMode to make the type reference explicit.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "BestFitMode")]
        [System.ComponentModel.Category("BestFit Options")]
        public DevExpress.Xpf.Core.BestFitMode BestFitMode {
            get { return GetValue<DevExpress.Xpf.Core.BestFitMode>(PivotGridControl.BestFitModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.BestFitModeProperty, value); }
        }
        /// <summary>
        /// Opens the Brushes group; Brush is a reference type, so null is accepted by this setter
        /// and forwarded like any other value.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellBackgroundProperty, value); }
        }
        /// <summary>
        /// Foreground partner of CellBackground; the two brushes are separate fields and a trigger
        /// that restyles cells may need to set both.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellForegroundProperty, value); }
        }
        /// <summary>
        /// Selected-state background, separate from CellBackground; setting one brush never fills
        /// in the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellSelectedBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellSelectedBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellSelectedBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellSelectedBackgroundProperty, value); }
        }
        /// <summary>
        /// Selected-state foreground, paired with CellSelectedBackground and stored independently
        /// of it.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellSelectedForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellSelectedForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellSelectedForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellSelectedForegroundProperty, value); }
        }
        /// <summary>
        /// Style-typed and filed under Templates even though its neighbours are brushes; the
        /// category affects only designer grouping, not how the value is stored.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellStyle")]
        [System.ComponentModel.Category("Templates")]
        public Style CellStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.CellStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellStyleProperty, value); }
        }
        /// <summary>
        /// Total-cell background, a third brush family beside the plain and selected ones; each has
        /// its own field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellTotalBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellTotalBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellTotalBackgroundProperty, value); }
        }
        /// <summary>
        /// Total-cell foreground, paired with CellTotalBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellTotalForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellTotalForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellTotalForegroundProperty, value); }
        }
        /// <summary>
        /// Background for the combined total and selected case, kept apart from both
        /// CellTotalBackground and CellSelectedBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellTotalSelectedBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellTotalSelectedBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalSelectedBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellTotalSelectedBackgroundProperty, value); }
        }
        /// <summary>
        /// Last of the eight cell brushes; together the Cell brush members cover plain, selected,
        /// total and total-selected states, each with a background and foreground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CellTotalSelectedForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush CellTotalSelectedForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.CellTotalSelectedForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CellTotalSelectedForegroundProperty, value); }
        }
        /// <summary>
        /// Opens the ChartDataSource Options run, whose members are mostly bools and enums, each
        /// forwarded without any cross-check against the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartAutoTranspose")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartAutoTranspose {
            get { return GetValue<bool>(PivotGridControl.ChartAutoTransposeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartAutoTransposeProperty, value); }
        }
        /// <summary>
        /// Enum-typed; the getter's type argument is the same PivotChartDataProvideMode, so an
        /// invalid numeric cast would only surface past SetValue, not here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartDataProvideMode")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public PivotChartDataProvideMode ChartDataProvideMode {
            get { return GetValue<PivotChartDataProvideMode>(PivotGridControl.ChartDataProvideModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartDataProvideModeProperty, value); }
        }
        /// <summary>
        /// Priority enum, stored separately from ChartDataProvideMode above.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartDataProvidePriority")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public PivotChartDataProvidePriority ChartDataProvidePriority {
            get { return GetValue<PivotChartDataProvidePriority>(PivotGridControl.ChartDataProvidePriorityProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartDataProvidePriorityProperty, value); }
        }
        /// <summary>
        /// Another chart enum; reading returns PivotChartFieldValuesProvideMode directly without
        /// conversion in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartFieldValuesProvideMode")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public PivotChartFieldValuesProvideMode ChartFieldValuesProvideMode {
            get { return GetValue<PivotChartFieldValuesProvideMode>(PivotGridControl.ChartFieldValuesProvideModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartFieldValuesProvideModeProperty, value); }
        }
        /// <summary>
        /// An int limit with no bounds check in this wrapper; any integer, including zero or
        /// negative, is passed to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxPointCountInSeries")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public int ChartMaxPointCountInSeries {
            get { return GetValue<System.Int32>(PivotGridControl.ChartMaxPointCountInSeriesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartMaxPointCountInSeriesProperty, value); }
        }
        /// <summary>
        /// Series-count limit, a separate int from ChartMaxPointCountInSeries; the wrapper does not
        /// compare the two.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxSeriesCount")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public int ChartMaxSeriesCount {
            get { return GetValue<System.Int32>(PivotGridControl.ChartMaxSeriesCountProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartMaxSeriesCountProperty, value); }
        }
        /// <summary>
        /// Typed System.Type and marked Browsable(false), which keeps it out of designer property
        /// grids while leaving it settable in code or markup.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideCellValuesAsType")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        [System.ComponentModel.Browsable(false)]
        public Type ChartProvideCellValuesAsType {
            get { return GetValue<System.Type>(PivotGridControl.ChartProvideCellValuesAsTypeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideCellValuesAsTypeProperty, value); }
        }
        /// <summary>
        /// Column custom-total flag; the column and row variants of each chart totals option are
        /// distinct fields.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnCustomTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideColumnCustomTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideColumnCustomTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideColumnCustomTotalsProperty, value); }
        }
        /// <summary>
        /// Hidden from property grids like ChartProvideCellValuesAsType; a null Type is accepted by
        /// this setter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnFieldValuesAsType")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        [System.ComponentModel.Browsable(false)]
        public Type ChartProvideColumnFieldValuesAsType {
            get { return GetValue<System.Type>(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty, value); }
        }
        /// <summary>
        /// Column grand-total flag, separate from ChartProvideColumnTotals and
        /// ChartProvideColumnCustomTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnGrandTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideColumnGrandTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideColumnGrandTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideColumnGrandTotalsProperty, value); }
        }
        /// <summary>
        /// Column totals flag; it does not change the grand-total or custom-total flags.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideColumnTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideColumnTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideColumnTotalsProperty, value); }
        }
        /// <summary>
        /// Bool that picks data orientation for the chart source; it is independent of
        /// ChartAutoTranspose, and nothing here resolves conflicts between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideDataByColumns")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideDataByColumns {
            get { return GetValue<bool>(PivotGridControl.ChartProvideDataByColumnsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideDataByColumnsProperty, value); }
        }
        /// <summary>
        /// Empty-cell flag in the chart group, forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideEmptyCells")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideEmptyCells {
            get { return GetValue<bool>(PivotGridControl.ChartProvideEmptyCellsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideEmptyCellsProperty, value); }
        }
        /// <summary>
        /// Row counterpart of ChartProvideColumnCustomTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowCustomTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideRowCustomTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideRowCustomTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideRowCustomTotalsProperty, value); }
        }
        /// <summary>
        /// Row counterpart of ChartProvideColumnFieldValuesAsType, also hidden from property grids
        /// by Browsable(false).
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowFieldValuesAsType")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        [System.ComponentModel.Browsable(false)]
        public Type ChartProvideRowFieldValuesAsType {
            get { return GetValue<System.Type>(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty, value); }
        }
        /// <summary>
        /// Row counterpart of ChartProvideColumnGrandTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowGrandTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideRowGrandTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideRowGrandTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideRowGrandTotalsProperty, value); }
        }
        /// <summary>
        /// Row counterpart of ChartProvideColumnTotals; together the six row and column flags are
        /// set one by one, never as a group.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowTotals")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartProvideRowTotals {
            get { return GetValue<bool>(PivotGridControl.ChartProvideRowTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartProvideRowTotalsProperty, value); }
        }
        /// <summary>
        /// Selection-only flag for the chart source; it reads and writes only
        /// ChartSelectionOnlyProperty, not the Selection rectangle further down.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartSelectionOnly")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public bool ChartSelectionOnly {
            get { return GetValue<bool>(PivotGridControl.ChartSelectionOnlyProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartSelectionOnlyProperty, value); }
        }
        /// <summary>
        /// An int delay with no range check here; a negative value is forwarded to SetValue
        /// unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ChartUpdateDelay")]
        [System.ComponentModel.Category("ChartDataSource Options")]
        public int ChartUpdateDelay {
            get { return GetValue<System.Int32>(PivotGridControl.ChartUpdateDelayProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ChartUpdateDelayProperty, value); }
        }
        /// <summary>
        /// Clipboard enum in Behavior Options; CopyToClipboardWithFieldValues further on is a
        /// separate bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyCollapsedValuesMode")]
        [System.ComponentModel.Category("Behavior Options")]
        public CopyCollapsedValuesMode ClipboardCopyCollapsedValuesMode {
            get { return GetValue<CopyCollapsedValuesMode>(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty, value); }
        }
        /// <summary>
        /// Clipboard enum hidden from property grids by Browsable(false), though still assignable
        /// from a trigger.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyMultiSelectionMode")]
        [System.ComponentModel.Category("Behavior Options")]
        [System.ComponentModel.Browsable(false)]
        public CopyMultiSelectionMode ClipboardCopyMultiSelectionMode {
            get { return GetValue<CopyMultiSelectionMode>(PivotGridControl.ClipboardCopyMultiSelectionModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ClipboardCopyMultiSelectionModeProperty, value); }
        }
        /// <summary>
        /// Uses the WPF VerticalAlignment enum; RowFieldValuesAlignment further down is a separate
        /// member of the same type.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ColumnFieldValuesAlignment")]
        [System.ComponentModel.Category("View Options")]
        public VerticalAlignment ColumnFieldValuesAlignment {
            get { return GetValue<System.Windows.VerticalAlignment>(PivotGridControl.ColumnFieldValuesAlignmentProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ColumnFieldValuesAlignmentProperty, value); }
        }
        /// <summary>
        /// Typed FieldColumnTotalsLocation, a different enum from the FieldRowTotalsLocation used
        /// by RowTotalsLocation, so the two values cannot be swapped.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ColumnTotalsLocation")]
        [System.ComponentModel.Category("View Options")]
        public FieldColumnTotalsLocation ColumnTotalsLocation {
            get { return GetValue<FieldColumnTotalsLocation>(PivotGridControl.ColumnTotalsLocationProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ColumnTotalsLocationProperty, value); }
        }
        /// <summary>
        /// DataTemplate in Conditional Formatting; FormatConditionDialogServiceTemplate further
        /// down is a separate template field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ConditionalFormattingManagerServiceTemplate")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DataTemplate ConditionalFormattingManagerServiceTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty, value); }
        }
        /// <summary>
        /// Behavior Options flag, separate from the two clipboard mode enums above.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CopyToClipboardWithFieldValues")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool CopyToClipboardWithFieldValues {
            get { return GetValue<bool>(PivotGridControl.CopyToClipboardWithFieldValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CopyToClipboardWithFieldValuesProperty, value); }
        }
        /// <summary>
        /// The getter qualifies DataFieldArea fully because the property carries the same name as
        /// its type.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldArea")]
        [System.ComponentModel.Category("DataField Options")]
        public DataFieldArea DataFieldArea {
            get { return GetValue<DevExpress.Xpf.PivotGrid.DataFieldArea>(PivotGridControl.DataFieldAreaProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldAreaProperty, value); }
        }
        /// <summary>
        /// An int position forwarded without a bounds check; a negative or oversized index reaches
        /// SetValue as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldAreaIndex")]
        [System.ComponentModel.Category("DataField Options")]
        public int DataFieldAreaIndex {
            get { return GetValue<System.Int32>(PivotGridControl.DataFieldAreaIndexProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldAreaIndexProperty, value); }
        }
        /// <summary>
        /// String caption; null and an empty string are both forwarded as they are.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldCaption")]
        [System.ComponentModel.Category("DataField Options")]
        public string DataFieldCaption {
            get { return GetValue<System.String>(PivotGridControl.DataFieldCaptionProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldCaptionProperty, value); }
        }
        /// <summary>
        /// Double height in DataField Options; unlike the int members it accepts fractional values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldHeight")]
        [System.ComponentModel.Category("DataField Options")]
        public Double DataFieldHeight {
            get { return GetValue<System.Double>(PivotGridControl.DataFieldHeightProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldHeightProperty, value); }
        }
        /// <summary>
        /// Enum in Data Options although its neighbours sit under DataField Options; only the
        /// designer grouping differs.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldUnboundExpressionMode")]
        [System.ComponentModel.Category("Data Options")]
        public UnboundExpressionMode DataFieldUnboundExpressionMode {
            get { return GetValue<UnboundExpressionMode>(PivotGridControl.DataFieldUnboundExpressionModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldUnboundExpressionModeProperty, value); }
        }
        /// <summary>
        /// Double width, the partner of DataFieldHeight; the two are stored separately.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldWidth")]
        [System.ComponentModel.Category("DataField Options")]
        public Double DataFieldWidth {
            get { return GetValue<System.Double>(PivotGridControl.DataFieldWidthProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataFieldWidthProperty, value); }
        }
        /// <summary>
        /// Layout enum; ShowDataHeaders and PrintDataHeaders are separate bools that this setter
        /// leaves alone.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataHeadersDisplayMode")]
        [System.ComponentModel.Category("Layout")]
        public DataHeadersDisplayMode DataHeadersDisplayMode {
            get { return GetValue<DataHeadersDisplayMode>(PivotGridControl.DataHeadersDisplayModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataHeadersDisplayModeProperty, value); }
        }
        /// <summary>
        /// Qualified in full in both places because the property name matches the type name.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataProcessingEngine")]
        [System.ComponentModel.Category("Data Options")]
        public DevExpress.Xpf.PivotGrid.DataProcessingEngine DataProcessingEngine {
            get { return GetValue<DevExpress.Xpf.PivotGrid.DataProcessingEngine>(PivotGridControl.DataProcessingEngineProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataProcessingEngineProperty, value); }
        }
        /// <summary>
        /// Typed object, so any value, including null, passes through both accessors with no type
        /// check; any requirement on the type applies beyond SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DataSource")]
        [System.ComponentModel.Category("Data")]
        public object DataSource {
            get { return GetValue<System.Object>(PivotGridControl.DataSourceProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DataSourceProperty, value); }
        }
        /// <summary>
        /// Customization Options flag, forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DeferredUpdates")]
        [System.ComponentModel.Category("Customization Options")]
        public bool DeferredUpdates {
            get { return GetValue<bool>(PivotGridControl.DeferredUpdatesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DeferredUpdatesProperty, value); }
        }
        /// <summary>
        /// View Options flag; FocusedCellBorderTemplate further down is a separate template member.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrawFocusedCellRect")]
        [System.ComponentModel.Category("View Options")]
        public bool DrawFocusedCellRect {
            get { return GetValue<bool>(PivotGridControl.DrawFocusedCellRectProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrawFocusedCellRectProperty, value); }
        }
        /// <summary>
        /// A sequence of column names; this wrapper passes the reference it receives straight to
        /// SetValue and does not watch it, so later edits to a mutable collection are not noticed
        /// here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownCustomColumns")]
        [System.ComponentModel.Category("Data Options")]
        public System.Collections.Generic.IEnumerable<System.String> DrillDownCustomColumns {
            get { return GetValue<System.Collections.Generic.IEnumerable<System.String>>(PivotGridControl.DrillDownCustomColumnsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrillDownCustomColumnsProperty, value); }
        }
        /// <summary>
        /// An int cap with no bounds check in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownMaxRowCount")]
        [System.ComponentModel.Category("Data Options")]
        public int DrillDownMaxRowCount {
            get { return GetValue<System.Int32>(PivotGridControl.DrillDownMaxRowCountProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrillDownMaxRowCountProperty, value); }
        }
        /// <summary>
        /// Style for the error panel; ErrorPanelText and IsErrorPanelVisible are separate fields,
        /// all under Data.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelStyle")]
        [System.ComponentModel.Category("Data")]
        public Style ErrorPanelStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.ErrorPanelStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ErrorPanelStyleProperty, value); }
        }
        /// <summary>
        /// String forwarded as given; null is accepted.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelText")]
        [System.ComponentModel.Category("Data")]
        public string ErrorPanelText {
            get { return GetValue<System.String>(PivotGridControl.ErrorPanelTextProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ErrorPanelTextProperty, value); }
        }
        /// <summary>
        /// Has no Category and is hidden by Browsable(false); it holds an IColumnChooserState, the
        /// same interface used by FieldListState.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListState")]
        [System.ComponentModel.Browsable(false)]
        public DevExpress.Xpf.Core.IColumnChooserState ExcelFieldListState {
            get { return GetValue<DevExpress.Xpf.Core.IColumnChooserState>(PivotGridControl.ExcelFieldListStateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ExcelFieldListStateProperty, value); }
        }
        /// <summary>
        /// ControlTemplate rather than DataTemplate, unlike most Templates members; assigning a
        /// DataTemplate will not compile.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListTemplate")]
        [System.ComponentModel.Category("Templates")]
        public ControlTemplate ExcelFieldListTemplate {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(PivotGridControl.ExcelFieldListTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ExcelFieldListTemplateProperty, value); }
        }
        /// <summary>
        /// KPI cell DataTemplate; FieldCellKpiTemplateSelector below is a distinct field and
        /// setting one does not clear the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldCellKpiTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldCellKpiTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellKpiTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldCellKpiTemplate, stored separately.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldCellKpiTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldCellKpiTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellKpiTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Cell DataTemplate, independent of the KPI template pair above.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldCellTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldCellTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldCellTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldCellTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldCellTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// One of three Data generator members for fields (style, template, selector), each in its
        /// own field; FieldsSource further down is the matching source collection.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorStyle")]
        [System.ComponentModel.Category("Data")]
        public Style FieldGeneratorStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.FieldGeneratorStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorStyleProperty, value); }
        }
        /// <summary>
        /// DataTemplate for field generation, alongside FieldGeneratorStyle and
        /// FieldGeneratorTemplateSelector.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplate")]
        [System.ComponentModel.Category("Data")]
        public DataTemplate FieldGeneratorTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldGeneratorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorTemplateProperty, value); }
        }
        /// <summary>
        /// Selector for field generation; none of the three generator members sets the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplateSelector")]
        [System.ComponentModel.Category("Data")]
        public System.Windows.Controls.DataTemplateSelector FieldGeneratorTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Style in Appearance; it is distinct from the FieldHeader template members that follow.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderContentStyle")]
        [System.ComponentModel.Category("Appearance")]
        public Style FieldHeaderContentStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.FieldHeaderContentStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderContentStyleProperty, value); }
        }
        /// <summary>
        /// Declared as System.Windows.DataTemplate in full, the same type its neighbours name
        /// without the namespace.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorTemplate")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.DataTemplate FieldHeaderDragIndicatorTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty, value); }
        }
        /// <summary>
        /// List-header DataTemplate; the Template/TemplateSelector pairs for list, plain and
        /// tree-view headers are six separate fields.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldHeaderListTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldHeaderListTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderListTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldHeaderListTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldHeaderListTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldHeaderListTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderListTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Plain header DataTemplate, distinct from the list and tree-view variants.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldHeaderTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldHeaderTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldHeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldHeaderTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldHeaderTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Tree-view header DataTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldHeaderTreeViewTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldHeaderTreeViewTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTreeViewTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldHeaderTreeViewTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldHeaderTreeViewTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Double under Layout; DataFieldHeight is a different field with the same type.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeight")]
        [System.ComponentModel.Category("Layout")]
        public double FieldHeight {
            get { return GetValue<System.Double>(PivotGridControl.FieldHeightProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeightProperty, value); }
        }
        /// <summary>
        /// Enum of allowed layouts; FieldListLayout below is a separate single-layout enum, and
        /// nothing here checks that the chosen layout is among the allowed ones.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListAllowedLayouts")]
        [System.ComponentModel.Category("Customization Options")]
        public FieldListAllowedLayouts FieldListAllowedLayouts {
            get { return GetValue<FieldListAllowedLayouts>(PivotGridControl.FieldListAllowedLayoutsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListAllowedLayoutsProperty, value); }
        }
        /// <summary>
        /// Factory interface, hidden by Browsable(false) with no Category; null is forwarded like
        /// any other reference.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListFactory")]
        [System.ComponentModel.Browsable(false)]
        public DevExpress.Xpf.Core.IColumnChooserFactory FieldListFactory {
            get { return GetValue<DevExpress.Xpf.Core.IColumnChooserFactory>(PivotGridControl.FieldListFactoryProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListFactoryProperty, value); }
        }
        /// <summary>
        /// View Options flag although most field-list members are Customization Options.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListIncludeVisibleFields")]
        [System.ComponentModel.Category("View Options")]
        public bool FieldListIncludeVisibleFields {
            get { return GetValue<bool>(PivotGridControl.FieldListIncludeVisibleFieldsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListIncludeVisibleFieldsProperty, value); }
        }
        /// <summary>
        /// Separate from FieldListAllowedLayouts; the setter writes only FieldListLayoutProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListLayout")]
        [System.ComponentModel.Category("Customization Options")]
        public FieldListLayout FieldListLayout {
            get { return GetValue<FieldListLayout>(PivotGridControl.FieldListLayoutProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListLayoutProperty, value); }
        }
        /// <summary>
        /// Double splitter position; FieldListSplitterY is its separate partner and the two are not
        /// checked against each other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterX")]
        [System.ComponentModel.Category("Customization Options")]
        public double FieldListSplitterX {
            get { return GetValue<System.Double>(PivotGridControl.FieldListSplitterXProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListSplitterXProperty, value); }
        }
        /// <summary>
        /// Vertical counterpart of FieldListSplitterX, forwarded unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterY")]
        [System.ComponentModel.Category("Customization Options")]
        public double FieldListSplitterY {
            get { return GetValue<System.Double>(PivotGridControl.FieldListSplitterYProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListSplitterYProperty, value); }
        }
        /// <summary>
        /// Hidden state object of the same interface as ExcelFieldListState but a distinct
        /// dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListState")]
        [System.ComponentModel.Browsable(false)]
        public DevExpress.Xpf.Core.IColumnChooserState FieldListState {
            get { return GetValue<DevExpress.Xpf.Core.IColumnChooserState>(PivotGridControl.FieldListStateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListStateProperty, value); }
        }
        /// <summary>
        /// Typed FieldListStyle, a distinct type from System.Windows.Style despite the name, so WPF
        /// styles cannot be assigned here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListStyle")]
        [System.ComponentModel.Category("Customization Options")]
        public FieldListStyle FieldListStyle {
            get { return GetValue<FieldListStyle>(PivotGridControl.FieldListStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListStyleProperty, value); }
        }
        /// <summary>
        /// ControlTemplate for the field list, separate from ExcelFieldListTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListTemplate")]
        [System.ComponentModel.Category("Templates")]
        public ControlTemplate FieldListTemplate {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(PivotGridControl.FieldListTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListTemplateProperty, value); }
        }
        /// <summary>
        /// Non-generic IEnumerable source under Data; the reference is forwarded as is and any
        /// element type requirement applies beyond this wrapper.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldsSource")]
        [System.ComponentModel.Category("Data")]
        public System.Collections.IEnumerable FieldsSource {
            get { return GetValue<System.Collections.IEnumerable>(PivotGridControl.FieldsSourceProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldsSourceProperty, value); }
        }
        /// <summary>
        /// Style for field values, the first of a Style, Template and Selector trio.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueStyle")]
        [System.ComponentModel.Category("Templates")]
        public Style FieldValueStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.FieldValueStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldValueStyleProperty, value); }
        }
        /// <summary>
        /// DataTemplate for field values, stored separately from FieldValueStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplate")]
        [System.ComponentModel.Category("Templates")]
        public DataTemplate FieldValueTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FieldValueTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldValueTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FieldValueTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplateSelector")]
        [System.ComponentModel.Category("Templates")]
        public System.Windows.Controls.DataTemplateSelector FieldValueTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FieldValueTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldValueTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Double width under Layout; it is a different field from DataFieldWidth.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldWidth")]
        [System.ComponentModel.Category("Layout")]
        public double FieldWidth {
            get { return GetValue<System.Double>(PivotGridControl.FieldWidthProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldWidthProperty, value); }
        }
        /// <summary>
        /// Data Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FilterByVisibleFieldsOnly")]
        [System.ComponentModel.Category("Data Options")]
        public bool FilterByVisibleFieldsOnly {
            get { return GetValue<bool>(PivotGridControl.FilterByVisibleFieldsOnlyProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FilterByVisibleFieldsOnlyProperty, value); }
        }
        /// <summary>
        /// The getter names System.Boolean where others write bool; the two are the same type, so
        /// the difference has no effect.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FixedRowHeaders")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool FixedRowHeaders {
            get { return GetValue<System.Boolean>(PivotGridControl.FixedRowHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FixedRowHeadersProperty, value); }
        }
        /// <summary>
        /// Typed System.Drawing.Point, an integer X/Y pair, not the double-based WPF Point used by
        /// LeftTopPixelCoord; the two Point types do not convert implicitly.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCell")]
        [System.ComponentModel.Category("Layout")]
        public System.Drawing.Point FocusedCell {
            get { return GetValue<System.Drawing.Point>(PivotGridControl.FocusedCellProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FocusedCellProperty, value); }
        }
        /// <summary>
        /// ControlTemplate under Templates; DrawFocusedCellRect is a separate bool and setting this
        /// template does not change it.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCellBorderTemplate")]
        [System.ComponentModel.Category("Templates")]
        public ControlTemplate FocusedCellBorderTemplate {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(PivotGridControl.FocusedCellBorderTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FocusedCellBorderTemplateProperty, value); }
        }
        /// <summary>
        /// Conditional Formatting DataTemplate, separate from
        /// ConditionalFormattingManagerServiceTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionDialogServiceTemplate")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DataTemplate FormatConditionDialogServiceTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FormatConditionDialogServiceTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FormatConditionDialogServiceTemplateProperty, value); }
        }
        /// <summary>
        /// One of a template, selector and source trio for format conditions, all under Appearance.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplate")]
        [System.ComponentModel.Category("Appearance")]
        public DataTemplate FormatConditionGeneratorTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.FormatConditionGeneratorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FormatConditionGeneratorTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of FormatConditionGeneratorTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplateSelector")]
        [System.ComponentModel.Category("Appearance")]
        public System.Windows.Controls.DataTemplateSelector FormatConditionGeneratorTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Source collection for format conditions; the reference passes through unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionsSource")]
        [System.ComponentModel.Category("Appearance")]
        public System.Collections.IEnumerable FormatConditionsSource {
            get { return GetValue<System.Collections.IEnumerable>(PivotGridControl.FormatConditionsSourceProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FormatConditionsSourceProperty, value); }
        }
        /// <summary>
        /// Data Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupDataCaseSensitive")]
        [System.ComponentModel.Category("Data Options")]
        public bool GroupDataCaseSensitive {
            get { return GetValue<bool>(PivotGridControl.GroupDataCaseSensitiveProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupDataCaseSensitiveProperty, value); }
        }
        /// <summary>
        /// View Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupFieldsInFieldList")]
        [System.ComponentModel.Category("View Options")]
        public bool GroupFieldsInFieldList {
            get { return GetValue<bool>(PivotGridControl.GroupFieldsInFieldListProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupFieldsInFieldListProperty, value); }
        }
        /// <summary>
        /// Enum in Filter Popup Options, the category it shares only with
        /// ShowOnlyAvailableFilterItems.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupFilterMode")]
        [System.ComponentModel.Category("Filter Popup Options")]
        public GroupFilterMode GroupFilterMode {
            get { return GetValue<GroupFilterMode>(PivotGridControl.GroupFilterModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupFilterModeProperty, value); }
        }
        /// <summary>
        /// Group generator style, mirroring the field generator trio above for groups.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorStyle")]
        [System.ComponentModel.Category("Data")]
        public Style GroupGeneratorStyle {
            get { return GetValue<System.Windows.Style>(PivotGridControl.GroupGeneratorStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupGeneratorStyleProperty, value); }
        }
        /// <summary>
        /// Group generator DataTemplate, separate from GroupGeneratorStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplate")]
        [System.ComponentModel.Category("Data")]
        public DataTemplate GroupGeneratorTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.GroupGeneratorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupGeneratorTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of GroupGeneratorTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplateSelector")]
        [System.ComponentModel.Category("Data")]
        public System.Windows.Controls.DataTemplateSelector GroupGeneratorTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.GroupGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupGeneratorTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Source collection for groups, paired with the three generator members above and
        /// forwarded as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupsSource")]
        [System.ComponentModel.Category("Data")]
        public System.Collections.IEnumerable GroupsSource {
            get { return GetValue<System.Collections.IEnumerable>(PivotGridControl.GroupsSourceProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.GroupsSourceProperty, value); }
        }
        /// <summary>
        /// Opens the Menu Options flags; each menu flag is its own field and disabling one leaves
        /// the others as they were.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsCellMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsCellMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsCellMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsCellMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Visibility flag for the error panel, separate from ErrorPanelText and ErrorPanelStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsErrorPanelVisible")]
        [System.ComponentModel.Category("Data")]
        public bool IsErrorPanelVisible {
            get { return GetValue<bool>(PivotGridControl.IsErrorPanelVisibleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsErrorPanelVisibleProperty, value); }
        }
        /// <summary>
        /// Menu flag for the field list, independent of IsFieldListVisible.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsFieldListMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsFieldListMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsFieldListMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Layout flag; IsFieldListMenuEnabled is a different field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListVisible")]
        [System.ComponentModel.Category("Layout")]
        public bool IsFieldListVisible {
            get { return GetValue<bool>(PivotGridControl.IsFieldListVisibleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsFieldListVisibleProperty, value); }
        }
        /// <summary>
        /// Menu flag for field values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldValueMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsFieldValueMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsFieldValueMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsFieldValueMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Menu flag for the filter popup; IsFilterPopupWaitIndicatorVisible near the end is a
        /// different field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsFilterPopupMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsFilterPopupMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsFilterPopupMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsFilterPopupMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Menu flag for the header area, distinct from IsHeaderMenuEnabled.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderAreaMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsHeaderAreaMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsHeaderAreaMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsHeaderAreaMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Menu flag for headers, separate from IsHeaderAreaMenuEnabled above.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderMenuEnabled")]
        [System.ComponentModel.Category("Menu Options")]
        public bool IsHeaderMenuEnabled {
            get { return GetValue<bool>(PivotGridControl.IsHeaderMenuEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsHeaderMenuEnabledProperty, value); }
        }
        /// <summary>
        /// Data flag; AllowPrefilter, IsPrefilterVisible, CanEnablePrefilter and ShowPrefilterPanel
        /// are all separate fields and none is set by this setter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterEnabled")]
        [System.ComponentModel.Category("Data")]
        public bool IsPrefilterEnabled {
            get { return GetValue<bool>(PivotGridControl.IsPrefilterEnabledProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsPrefilterEnabledProperty, value); }
        }
        /// <summary>
        /// Layout flag, separate from IsPrefilterEnabled.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterVisible")]
        [System.ComponentModel.Category("Layout")]
        public bool IsPrefilterVisible {
            get { return GetValue<bool>(PivotGridControl.IsPrefilterVisibleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsPrefilterVisibleProperty, value); }
        }
        /// <summary>
        /// An int delay with no range check; ShowLoadingPanel further down is a separate bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "LoadingPanelDelay")]
        [System.ComponentModel.Category("Behavior Options")]
        public int LoadingPanelDelay {
            get { return GetValue<System.Int32>(PivotGridControl.LoadingPanelDelayProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.LoadingPanelDelayProperty, value); }
        }
        /// <summary>
        /// Print Options flag for column values; MergeRowFieldValues is its separate row partner.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MergeColumnFieldValues")]
        [System.ComponentModel.Category("Print Options")]
        public bool MergeColumnFieldValues {
            get { return GetValue<bool>(PivotGridControl.MergeColumnFieldValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.MergeColumnFieldValuesProperty, value); }
        }
        /// <summary>
        /// Row partner of MergeColumnFieldValues.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MergeRowFieldValues")]
        [System.ComponentModel.Category("Print Options")]
        public bool MergeRowFieldValues {
            get { return GetValue<bool>(PivotGridControl.MergeRowFieldValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.MergeRowFieldValuesProperty, value); }
        }
        /// <summary>
        /// An int count kept apart from AllowMRUFilterList; zero or negative values are not
        /// rejected here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MRUFilterListCount")]
        [System.ComponentModel.Category("Behavior Options")]
        public int MRUFilterListCount {
            get { return GetValue<System.Int32>(PivotGridControl.MRUFilterListCountProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.MRUFilterListCountProperty, value); }
        }
        /// <summary>
        /// Plain string under Data; this wrapper neither parses nor checks it before passing it to
        /// SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapConnectionString")]
        [System.ComponentModel.Category("Data")]
        public string OlapConnectionString {
            get { return GetValue<System.String>(PivotGridControl.OlapConnectionStringProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.OlapConnectionStringProperty, value); }
        }
        /// <summary>
        /// Enum for the OLAP provider, stored independently of OlapConnectionString.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDataProvider")]
        [System.ComponentModel.Category("Data")]
        public OlapDataProvider OlapDataProvider {
            get { return GetValue<OlapDataProvider>(PivotGridControl.OlapDataProviderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.OlapDataProviderProperty, value); }
        }
        /// <summary>
        /// Typed PivotDefaultMemberFields and forwarded without conversion.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDefaultMemberFields")]
        [System.ComponentModel.Category("Data")]
        public PivotDefaultMemberFields OlapDefaultMemberFields {
            get { return GetValue<PivotDefaultMemberFields>(PivotGridControl.OlapDefaultMemberFieldsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.OlapDefaultMemberFieldsProperty, value); }
        }
        /// <summary>
        /// OLAP filter flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapFilterByUniqueName")]
        [System.ComponentModel.Category("Data")]
        public bool OlapFilterByUniqueName {
            get { return GetValue<bool>(PivotGridControl.OlapFilterByUniqueNameProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.OlapFilterByUniqueNameProperty, value); }
        }
        /// <summary>
        /// OLAP drill-down flag; DrillDownCustomColumns and DrillDownMaxRowCount are separate
        /// members.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapServerDefinedDrillDownColumns")]
        [System.ComponentModel.Category("Data")]
        public bool OlapServerDefinedDrillDownColumns {
            get { return GetValue<bool>(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty, value); }
        }
        /// <summary>
        /// One of four FormatInfoCollection members in Conditional Formatting; each collection
        /// reference is forwarded as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedColorScaleFormats")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedColorScaleFormats {
            get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(PivotGridControl.PredefinedColorScaleFormatsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PredefinedColorScaleFormatsProperty, value); }
        }
        /// <summary>
        /// Data-bar collection, separate from the color-scale and icon-set collections.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedDataBarFormats")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedDataBarFormats {
            get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(PivotGridControl.PredefinedDataBarFormatsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PredefinedDataBarFormatsProperty, value); }
        }
        /// <summary>
        /// General predefined formats collection, a separate field from the three specialised ones.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedFormats")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedFormats {
            get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(PivotGridControl.PredefinedFormatsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PredefinedFormatsProperty, value); }
        }
        /// <summary>
        /// Icon-set collection, the last of the four predefined format members.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedIconSetFormats")]
        [System.ComponentModel.Category("Conditional Formatting")]
        public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedIconSetFormats {
            get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(PivotGridControl.PredefinedIconSetFormatsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PredefinedIconSetFormatsProperty, value); }
        }
        /// <summary>
        /// A CriteriaOperator hidden from property grids; this setter writes only
        /// PrefilterCriteriaProperty and does not update PrefilterString.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterCriteria")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Browsable(false)]
        public DevExpress.Data.Filtering.CriteriaOperator PrefilterCriteria {
            get { return GetValue<DevExpress.Data.Filtering.CriteriaOperator>(PivotGridControl.PrefilterCriteriaProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrefilterCriteriaProperty, value); }
        }
        /// <summary>
        /// String form beside PrefilterCriteria; its setter writes only PrefilterStringProperty, so
        /// any sync with the criteria object happens beyond this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterString")]
        [System.ComponentModel.Category("Data")]
        public String PrefilterString {
            get { return GetValue<System.String>(PivotGridControl.PrefilterStringProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrefilterStringProperty, value); }
        }
        /// <summary>
        /// Print brushes mirror the on-screen Cell and Value brushes but are separate fields;
        /// changing CellBackground leaves PrintCellBackground untouched.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintCellBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintCellBackgroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of CellForeground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintCellForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintCellForegroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of CellTotalBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintCellTotalBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellTotalBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintCellTotalBackgroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of CellTotalForeground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintCellTotalForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellTotalForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintCellTotalForegroundProperty, value); }
        }
        /// <summary>
        /// Print Options flag; ShowColumnHeaders is the separate on-screen flag.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintColumnHeaders")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintColumnHeaders {
            get { return GetValue<bool>(PivotGridControl.PrintColumnHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintColumnHeadersProperty, value); }
        }
        /// <summary>
        /// Print flag for data headers, separate from ShowDataHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintDataHeaders")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintDataHeaders {
            get { return GetValue<bool>(PivotGridControl.PrintDataHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintDataHeadersProperty, value); }
        }
        /// <summary>
        /// Print Templates group: each print template and selector is a separate field from its
        /// on-screen namesake.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplate")]
        [System.ComponentModel.Category("Print Templates")]
        public DataTemplate PrintFieldCellKpiTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldCellKpiTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldCellKpiTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of PrintFieldCellKpiTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplateSelector")]
        [System.ComponentModel.Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldCellKpiTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Print cell DataTemplate, separate from FieldCellTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplate")]
        [System.ComponentModel.Category("Print Templates")]
        public DataTemplate PrintFieldCellTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldCellTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldCellTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of PrintFieldCellTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplateSelector")]
        [System.ComponentModel.Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldCellTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldCellTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldCellTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Print header DataTemplate, separate from FieldHeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplate")]
        [System.ComponentModel.Category("Print Templates")]
        public DataTemplate PrintFieldHeaderTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldHeaderTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldHeaderTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of PrintFieldHeaderTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplateSelector")]
        [System.ComponentModel.Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldHeaderTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Print value DataTemplate, separate from FieldValueTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplate")]
        [System.ComponentModel.Category("Print Templates")]
        public DataTemplate PrintFieldValueTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldValueTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldValueTemplateProperty, value); }
        }
        /// <summary>
        /// Selector partner of PrintFieldValueTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplateSelector")]
        [System.ComponentModel.Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldValueTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldValueTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFieldValueTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Print flag for filter headers, separate from ShowFilterHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFilterHeaders")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintFilterHeaders {
            get { return GetValue<bool>(PivotGridControl.PrintFilterHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintFilterHeadersProperty, value); }
        }
        /// <summary>
        /// Print Options flag; the getter's System.Boolean is the same type as bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHeadersOnEveryPage")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintHeadersOnEveryPage {
            get { return GetValue<System.Boolean>(PivotGridControl.PrintHeadersOnEveryPageProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintHeadersOnEveryPageProperty, value); }
        }
        /// <summary>
        /// Print line flag; PrintVertLines is its separate vertical partner.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHorzLines")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintHorzLines {
            get { return GetValue<System.Boolean>(PivotGridControl.PrintHorzLinesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintHorzLinesProperty, value); }
        }
        /// <summary>
        /// Print Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintInsertPageBreaks")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintInsertPageBreaks {
            get { return GetValue<bool>(PivotGridControl.PrintInsertPageBreaksProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintInsertPageBreaksProperty, value); }
        }
        /// <summary>
        /// Enum from the Printing namespace, spelled out in full in both the declaration and the
        /// getter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintLayoutMode")]
        [System.ComponentModel.Category("Print Options")]
        public DevExpress.Xpf.PivotGrid.Printing.PrintLayoutMode PrintLayoutMode {
            get { return GetValue<DevExpress.Xpf.PivotGrid.Printing.PrintLayoutMode>(PivotGridControl.PrintLayoutModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintLayoutModeProperty, value); }
        }
        /// <summary>
        /// Print flag for row headers, separate from ShowRowHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintRowHeaders")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintRowHeaders {
            get { return GetValue<bool>(PivotGridControl.PrintRowHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintRowHeadersProperty, value); }
        }
        /// <summary>
        /// Print Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintUnusedFilterFields")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintUnusedFilterFields {
            get { return GetValue<System.Boolean>(PivotGridControl.PrintUnusedFilterFieldsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintUnusedFilterFieldsProperty, value); }
        }
        /// <summary>
        /// Print counterpart of ValueBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintValueBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintValueBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintValueBackgroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of ValueForeground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintValueForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintValueForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintValueForegroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of ValueTotalBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintValueTotalBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintValueTotalBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintValueTotalBackgroundProperty, value); }
        }
        /// <summary>
        /// Print counterpart of ValueTotalForeground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush PrintValueTotalForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintValueTotalForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintValueTotalForegroundProperty, value); }
        }
        /// <summary>
        /// Vertical partner of PrintHorzLines.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintVertLines")]
        [System.ComponentModel.Category("Print Options")]
        public bool PrintVertLines {
            get { return GetValue<System.Boolean>(PivotGridControl.PrintVertLinesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrintVertLinesProperty, value); }
        }
        /// <summary>
        /// ControlTemplate under Templates, forwarded like the others; null is accepted.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ResizingIndicatorTemplate")]
        [System.ComponentModel.Category("Templates")]
        public ControlTemplate ResizingIndicatorTemplate {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(PivotGridControl.ResizingIndicatorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ResizingIndicatorTemplateProperty, value); }
        }
        /// <summary>
        /// Row partner of ColumnFieldValuesAlignment, using the same WPF VerticalAlignment enum.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowFieldValuesAlignment")]
        [System.ComponentModel.Category("View Options")]
        public VerticalAlignment RowFieldValuesAlignment {
            get { return GetValue<System.Windows.VerticalAlignment>(PivotGridControl.RowFieldValuesAlignmentProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowFieldValuesAlignmentProperty, value); }
        }
        /// <summary>
        /// Double factor with no range check here; for example 0 or -1 reaches SetValue unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsHeightFactor")]
        [System.ComponentModel.Category("View Options")]
        public double RowTotalsHeightFactor {
            get { return GetValue<System.Double>(PivotGridControl.RowTotalsHeightFactorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTotalsHeightFactorProperty, value); }
        }
        /// <summary>
        /// Typed FieldRowTotalsLocation, distinct from the FieldColumnTotalsLocation of
        /// ColumnTotalsLocation.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsLocation")]
        [System.ComponentModel.Category("View Options")]
        public FieldRowTotalsLocation RowTotalsLocation {
            get { return GetValue<FieldRowTotalsLocation>(PivotGridControl.RowTotalsLocationProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTotalsLocationProperty, value); }
        }
        /// <summary>
        /// An int, while RowTreeMinHeight below is a double; assigning a fractional value here
        /// needs an explicit cast.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeHeight")]
        [System.ComponentModel.Category("View Options")]
        public int RowTreeHeight {
            get { return GetValue<System.Int32>(PivotGridControl.RowTreeHeightProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTreeHeightProperty, value); }
        }
        /// <summary>
        /// Double minimum beside the int RowTreeHeight; nothing here checks that the height stays
        /// at or above this minimum.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinHeight")]
        [System.ComponentModel.Category("View Options")]
        public double RowTreeMinHeight {
            get { return GetValue<System.Double>(PivotGridControl.RowTreeMinHeightProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTreeMinHeightProperty, value); }
        }
        /// <summary>
        /// Double minimum width, paired with the int RowTreeWidth and not compared with it.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinWidth")]
        [System.ComponentModel.Category("View Options")]
        public double RowTreeMinWidth {
            get { return GetValue<System.Double>(PivotGridControl.RowTreeMinWidthProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTreeMinWidthProperty, value); }
        }
        /// <summary>
        /// An int offset forwarded without a bounds check.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeOffset")]
        [System.ComponentModel.Category("View Options")]
        public int RowTreeOffset {
            get { return GetValue<System.Int32>(PivotGridControl.RowTreeOffsetProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTreeOffsetProperty, value); }
        }
        /// <summary>
        /// An int width; see RowTreeMinWidth for the double-typed minimum.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeWidth")]
        [System.ComponentModel.Category("View Options")]
        public int RowTreeWidth {
            get { return GetValue<System.Int32>(PivotGridControl.RowTreeWidthProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.RowTreeWidthProperty, value); }
        }
        /// <summary>
        /// Layout enum forwarded without conversion.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollingMode")]
        [System.ComponentModel.Category("Layout")]
        public ScrollingMode ScrollingMode {
            get { return GetValue<ScrollingMode>(PivotGridControl.ScrollingModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ScrollingModeProperty, value); }
        }
        /// <summary>
        /// ControlTemplate for the scroll viewer, separate from the other templates.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollViewerTemplate")]
        [System.ComponentModel.Category("Templates")]
        public ControlTemplate ScrollViewerTemplate {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(PivotGridControl.ScrollViewerTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ScrollViewerTemplateProperty, value); }
        }
        /// <summary>
        /// Typed System.Drawing.Rectangle, integer-based like FocusedCell; ChartSelectionOnly is a
        /// separate flag and is not set here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "Selection")]
        [System.ComponentModel.Category("Layout")]
        public System.Drawing.Rectangle Selection {
            get { return GetValue<System.Drawing.Rectangle>(PivotGridControl.SelectionProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.SelectionProperty, value); }
        }
        /// <summary>
        /// Behavior Options enum; it is stored independently of Selection.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "SelectMode")]
        [System.ComponentModel.Category("Behavior Options")]
        public SelectMode SelectMode {
            get { return GetValue<SelectMode>(PivotGridControl.SelectModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.SelectModeProperty, value); }
        }
        /// <summary>
        /// Appearance flag; ShowColumnsBorder near the end is a separate and hidden field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowBorder")]
        [System.ComponentModel.Category("Appearance")]
        public bool ShowBorder {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowBorderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowBorderProperty, value); }
        }
        /// <summary>
        /// Column grand-total header flag, separate from ShowColumnGrandTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotalHeader")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowColumnGrandTotalHeader {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowColumnGrandTotalHeaderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowColumnGrandTotalHeaderProperty, value); }
        }
        /// <summary>
        /// Column grand-total flag; the header flag above is not changed by this setter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotals")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowColumnGrandTotals {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowColumnGrandTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowColumnGrandTotalsProperty, value); }
        }
        /// <summary>
        /// On-screen column header flag, separate from PrintColumnHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnHeaders")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowColumnHeaders {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowColumnHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowColumnHeadersProperty, value); }
        }
        /// <summary>
        /// Column totals flag, separate from the grand-total members.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnTotals")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowColumnTotals {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowColumnTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowColumnTotalsProperty, value); }
        }
        /// <summary>
        /// One of three single-value flags (custom, grand and plain totals), each its own field.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowCustomTotalsForSingleValues")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowCustomTotalsForSingleValues {
            get { return GetValue<bool>(PivotGridControl.ShowCustomTotalsForSingleValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowCustomTotalsForSingleValuesProperty, value); }
        }
        /// <summary>
        /// On-screen data header flag; DataHeadersDisplayMode is a separate enum.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowDataHeaders")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowDataHeaders {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowDataHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowDataHeadersProperty, value); }
        }
        /// <summary>
        /// On-screen filter header flag, separate from PrintFilterHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowFilterHeaders")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowFilterHeaders {
            get { return GetValue<bool>(PivotGridControl.ShowFilterHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowFilterHeadersProperty, value); }
        }
        /// <summary>
        /// Grand-total single-value flag, independent of ShowCustomTotalsForSingleValues.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowGrandTotalsForSingleValues")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowGrandTotalsForSingleValues {
            get { return GetValue<bool>(PivotGridControl.ShowGrandTotalsForSingleValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowGrandTotalsForSingleValuesProperty, value); }
        }
        /// <summary>
        /// Behavior Options flag; LoadingPanelDelay is a separate int.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowLoadingPanel")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool ShowLoadingPanel {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowLoadingPanelProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowLoadingPanelProperty, value); }
        }
        /// <summary>
        /// Filter Popup Options flag, sharing that category only with GroupFilterMode.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowOnlyAvailableFilterItems")]
        [System.ComponentModel.Category("Filter Popup Options")]
        public bool ShowOnlyAvailableFilterItems {
            get { return GetValue<bool>(PivotGridControl.ShowOnlyAvailableFilterItemsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowOnlyAvailableFilterItemsProperty, value); }
        }
        /// <summary>
        /// Enum mode under Data; ShowPrefilterPanel near the end is a separate bool and this setter
        /// does not change it.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowPrefilterPanelMode")]
        [System.ComponentModel.Category("Data")]
        public ShowPrefilterPanelMode ShowPrefilterPanelMode {
            get { return GetValue<ShowPrefilterPanelMode>(PivotGridControl.ShowPrefilterPanelModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowPrefilterPanelModeProperty, value); }
        }
        /// <summary>
        /// Row partner of ShowColumnGrandTotalHeader.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotalHeader")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowRowGrandTotalHeader {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowRowGrandTotalHeaderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowRowGrandTotalHeaderProperty, value); }
        }
        /// <summary>
        /// Row partner of ShowColumnGrandTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotals")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowRowGrandTotals {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowRowGrandTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowRowGrandTotalsProperty, value); }
        }
        /// <summary>
        /// On-screen row header flag, separate from PrintRowHeaders and FixedRowHeaders.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowHeaders")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowRowHeaders {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowRowHeadersProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowRowHeadersProperty, value); }
        }
        /// <summary>
        /// Row partner of ShowColumnTotals.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowTotals")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowRowTotals {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowRowTotalsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowRowTotalsProperty, value); }
        }
        /// <summary>
        /// Plain single-value totals flag, the third of that trio.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowTotalsForSingleValues")]
        [System.ComponentModel.Category("View Options")]
        public bool ShowTotalsForSingleValues {
            get { return GetValue<bool>(PivotGridControl.ShowTotalsForSingleValuesProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowTotalsForSingleValuesProperty, value); }
        }
        /// <summary>
        /// Enum default order; AllowSortBySummary is a separate flag and is not set here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "SortBySummaryDefaultOrder")]
        [System.ComponentModel.Category("Behavior Options")]
        public FieldSortBySummaryOrder SortBySummaryDefaultOrder {
            get { return GetValue<FieldSortBySummaryOrder>(PivotGridControl.SortBySummaryDefaultOrderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.SortBySummaryDefaultOrderProperty, value); }
        }
        /// <summary>
        /// DataField Options enum forwarded without conversion.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "SummaryDataSourceFieldNaming")]
        [System.ComponentModel.Category("DataField Options")]
        public SummaryDataSourceFieldNaming SummaryDataSourceFieldNaming {
            get { return GetValue<SummaryDataSourceFieldNaming>(PivotGridControl.SummaryDataSourceFieldNamingProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.SummaryDataSourceFieldNamingProperty, value); }
        }
        /// <summary>
        /// Behavior Options flag forwarded as a plain bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "UseAsyncMode")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool UseAsyncMode {
            get { return GetValue<System.Boolean>(PivotGridControl.UseAsyncModeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.UseAsyncModeProperty, value); }
        }
        /// <summary>
        /// Value brushes mirror the Cell brush set: background and foreground in plain, selected,
        /// total and total-selected states, eight fields in all.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueBackgroundProperty, value); }
        }
        /// <summary>
        /// Foreground partner of ValueBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueForegroundProperty, value); }
        }
        /// <summary>
        /// Selected-state background for values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueSelectedBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueSelectedBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueSelectedBackgroundProperty, value); }
        }
        /// <summary>
        /// Selected-state foreground for values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueSelectedForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueSelectedForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueSelectedForegroundProperty, value); }
        }
        /// <summary>
        /// Total-state background for values, separate from the selected pair.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueTotalBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueTotalBackgroundProperty, value); }
        }
        /// <summary>
        /// Total-state foreground for values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueTotalForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueTotalForegroundProperty, value); }
        }
        /// <summary>
        /// Combined total and selected background for values.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedBackground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueTotalSelectedBackground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalSelectedBackgroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueTotalSelectedBackgroundProperty, value); }
        }
        /// <summary>
        /// Last of the eight Value brushes, the partner of ValueTotalSelectedBackground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedForeground")]
        [System.ComponentModel.Category("Brushes")]
        public Brush ValueTotalSelectedForeground {
            get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalSelectedForegroundProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ValueTotalSelectedForegroundProperty, value); }
        }
        /// <summary>
        /// Has no Category, so designers list it outside the named groups; a double forwarded
        /// without a range check.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorSize")]
        public double FieldHeaderDragIndicatorSize {
            get { return GetValue<System.Double>(PivotGridControl.FieldHeaderDragIndicatorSizeProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderDragIndicatorSizeProperty, value); }
        }
        /// <summary>
        /// Typed as PivotGridControl itself and mapped to PivotGridProperty; it has no Category
        /// attribute.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PivotGrid")]
        public PivotGridControl PivotGrid {
            get { return GetValue<DevExpress.Xpf.PivotGrid.PivotGridControl>(PivotGridControl.PivotGridProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PivotGridProperty, value); }
        }
        /// <summary>
        /// CriteriaOperatorInfo without a Category, kept separate from PrefilterCriteria and
        /// PrefilterString.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ActiveFilterInfo")]
        public DevExpress.Xpf.Core.CriteriaOperatorInfo ActiveFilterInfo {
            get { return GetValue<DevExpress.Xpf.Core.CriteriaOperatorInfo>(PivotGridControl.ActiveFilterInfoProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ActiveFilterInfoProperty, value); }
        }
        /// <summary>
        /// Behavior Options flag, separate from IsPrefilterEnabled and AllowPrefilter.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "CanEnablePrefilter")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool CanEnablePrefilter {
            get { return GetValue<System.Boolean>(PivotGridControl.CanEnablePrefilterProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.CanEnablePrefilterProperty, value); }
        }
        /// <summary>
        /// Wait-indicator flag for the filter popup, separate from IsMainWaitIndicatorVisible.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsFilterPopupWaitIndicatorVisible")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool IsFilterPopupWaitIndicatorVisible {
            get { return GetValue<bool>(PivotGridControl.IsFilterPopupWaitIndicatorVisibleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsFilterPopupWaitIndicatorVisibleProperty, value); }
        }
        /// <summary>
        /// Main wait-indicator flag, stored independently of the filter-popup one.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "IsMainWaitIndicatorVisible")]
        [System.ComponentModel.Category("Behavior Options")]
        public bool IsMainWaitIndicatorVisible {
            get { return GetValue<bool>(PivotGridControl.IsMainWaitIndicatorVisibleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.IsMainWaitIndicatorVisibleProperty, value); }
        }
        /// <summary>
        /// Integer System.Drawing.Point, while LeftTopPixelCoord below uses the double-based WPF
        /// Point; the two cannot be assigned to each other without conversion.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "LeftTopCoord")]
        [System.ComponentModel.Category("Layout")]
        public System.Drawing.Point LeftTopCoord {
            get { return GetValue<System.Drawing.Point>(PivotGridControl.LeftTopCoordProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.LeftTopCoordProperty, value); }
        }
        /// <summary>
        /// The declaration's Point resolves to System.Windows.Point through the using directive, as
        /// the getter's explicit type argument confirms.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "LeftTopPixelCoord")]
        [System.ComponentModel.Category("Layout")]
        public Point LeftTopPixelCoord {
            get { return GetValue<System.Windows.Point>(PivotGridControl.LeftTopPixelCoordProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.LeftTopPixelCoordProperty, value); }
        }
        /// <summary>
        /// String without a Category; it writes only PrefilterPanelTextProperty and leaves
        /// PrefilterString and PrefilterCriteria as they were.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterPanelText")]
        public string PrefilterPanelText {
            get { return GetValue<System.String>(PivotGridControl.PrefilterPanelTextProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.PrefilterPanelTextProperty, value); }
        }
        /// <summary>
        /// Hidden both from property grids by Browsable(false) and from code completion by
        /// EditorBrowsable(Never), yet still assignable from markup or code; separate from
        /// ShowBorder.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnsBorder")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShowColumnsBorder {
            get { return GetValue<System.Boolean>(PivotGridControl.ShowColumnsBorderProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowColumnsBorderProperty, value); }
        }
        /// <summary>
        /// Data flag beside the ShowPrefilterPanelMode enum; each is written on its own.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowPrefilterPanel")]
        [System.ComponentModel.Category("Data")]
        public bool ShowPrefilterPanel {
            get { return GetValue<bool>(PivotGridControl.ShowPrefilterPanelProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ShowPrefilterPanelProperty, value); }
        }
        /// <summary>
        /// Typed UserAction with no Category, the last mirrored member, forwarded through the same
        /// GetValue and SetValue pair as all the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "UserAction")]
        public UserAction UserAction {
            get { return GetValue<UserAction>(PivotGridControl.UserActionProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.UserActionProperty, value); }
        }
    }
}
