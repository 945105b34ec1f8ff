#pragma warning disable 1591

namespace DevExpress.Xpf.PivotGrid.TypedStyles {


	public partial class PivotGridControlStyle {
		/// <summary>
		/// ChartFieldValuesProvideMode appears here only in its _Source form. Assigning a
		/// MarkupExtension passes it to SetSource under ChartFieldValuesProvideModeProperty, and
		/// reading returns what GetSource_ yields for that key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartFieldValuesProvideMode")]
		public System.Windows.Markup.MarkupExtension ChartFieldValuesProvideMode_Source { get { return GetSource_(PivotGridControl.ChartFieldValuesProvideModeProperty); } set { SetSource(PivotGridControl.ChartFieldValuesProvideModeProperty, value); } }


		/// <summary>
		/// Integer limit on points per chart series. Writing 500 calls
		/// SetValue(ChartMaxPointCountInSeriesProperty, 500), and reading converts the stored value
		/// back through GetValue&lt;int&gt;, with typeof(PivotGridControl) as the second argument.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxPointCountInSeries")]
		public int ChartMaxPointCountInSeries { get { return this.GetValue<int>(PivotGridControl.ChartMaxPointCountInSeriesProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartMaxPointCountInSeriesProperty, value); } }
		/// <summary>
		/// Shares ChartMaxPointCountInSeriesProperty with the int property above, so the literal
		/// form and this markup-extension form address one setting; nothing in this class decides
		/// which takes effect when both are given.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxPointCountInSeries")]
		public System.Windows.Markup.MarkupExtension ChartMaxPointCountInSeries_Source { get { return GetSource_(PivotGridControl.ChartMaxPointCountInSeriesProperty); } set { SetSource(PivotGridControl.ChartMaxPointCountInSeriesProperty, value); } }


		/// <summary>
		/// Integer limit on chart series count. The setter performs no range check, so zero or a
		/// negative number reaches SetValue unchanged.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxSeriesCount")]
		public int ChartMaxSeriesCount { get { return this.GetValue<int>(PivotGridControl.ChartMaxSeriesCountProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartMaxSeriesCountProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartMaxSeriesCount, letting a binding or resource reference
		/// supply the series limit in place of a literal int.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartMaxSeriesCount")]
		public System.Windows.Markup.MarkupExtension ChartMaxSeriesCount_Source { get { return GetSource_(PivotGridControl.ChartMaxSeriesCountProperty); } set { SetSource(PivotGridControl.ChartMaxSeriesCountProperty, value); } }


		/// <summary>
		/// Browsable(false) hides this System.Type setting from property browsers even though it
		/// still names a category. It remains reachable from code and XAML, and reads come back
		/// through GetValue&lt;System.Type&gt;.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideCellValuesAsType")]
		public System.Type ChartProvideCellValuesAsType { get { return this.GetValue<System.Type>(PivotGridControl.ChartProvideCellValuesAsTypeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideCellValuesAsTypeProperty, value); } }
		/// <summary>
		/// Hidden from property browsers like its value counterpart. SetSource stores the extension
		/// under ChartProvideCellValuesAsTypeProperty, the same key the Type property reads.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideCellValuesAsType")]
		public System.Windows.Markup.MarkupExtension ChartProvideCellValuesAsType_Source { get { return GetSource_(PivotGridControl.ChartProvideCellValuesAsTypeProperty); } set { SetSource(PivotGridControl.ChartProvideCellValuesAsTypeProperty, value); } }


		/// <summary>
		/// Bool flag for column custom totals in chart data. True and false both go straight to
		/// SetValue, and reads convert back through GetValue&lt;bool&gt;.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnCustomTotals")]
		public bool ChartProvideColumnCustomTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideColumnCustomTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideColumnCustomTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideColumnCustomTotals. It uses the same dependency
		/// property key, so a binding here feeds the same flag.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnCustomTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideColumnCustomTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideColumnCustomTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideColumnCustomTotalsProperty, value); } }


		/// <summary>
		/// Hidden Type setting for column field values fed to the chart, stored under
		/// ChartProvideColumnFieldValuesAsTypeProperty and read back as System.Type.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnFieldValuesAsType")]
		public System.Type ChartProvideColumnFieldValuesAsType { get { return this.GetValue<System.Type>(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty, value); } }
		/// <summary>
		/// Attribute order has no effect in C#, so this member carries the same hidden, categorized
		/// metadata as the Type property above despite listing its attributes differently.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnFieldValuesAsType")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("ChartDataSource Options")]
		public System.Windows.Markup.MarkupExtension ChartProvideColumnFieldValuesAsType_Source { get { return GetSource_(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty); } set { SetSource(PivotGridControl.ChartProvideColumnFieldValuesAsTypeProperty, value); } }


		/// <summary>
		/// Bool flag for column grand totals in chart data. Like the other Chart flags, it has no
		/// logic beyond forwarding to SetValue and reading through GetValue&lt;bool&gt;.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnGrandTotals")]
		public bool ChartProvideColumnGrandTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideColumnGrandTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideColumnGrandTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideColumnGrandTotals, sharing its key so either form
		/// targets one setting.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnGrandTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideColumnGrandTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideColumnGrandTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideColumnGrandTotalsProperty, value); } }


		/// <summary>
		/// Bool flag for ordinary column totals in chart data. It is separate from the custom-total
		/// and grand-total flags above, each of which has its own dependency property key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnTotals")]
		public bool ChartProvideColumnTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideColumnTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideColumnTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideColumnTotals, written through SetSource under
		/// ChartProvideColumnTotalsProperty.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideColumnTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideColumnTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideColumnTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideColumnTotalsProperty, value); } }


		/// <summary>
		/// Bool flag choosing whether chart data is taken by columns. Setting true calls
		/// SetValue(ChartProvideDataByColumnsProperty, true).
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideDataByColumns")]
		public bool ChartProvideDataByColumns { get { return this.GetValue<bool>(PivotGridControl.ChartProvideDataByColumnsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideDataByColumnsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideDataByColumns, letting the orientation flag come
		/// from a binding instead of a fixed bool.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideDataByColumns")]
		public System.Windows.Markup.MarkupExtension ChartProvideDataByColumns_Source { get { return GetSource_(PivotGridControl.ChartProvideDataByColumnsProperty); } set { SetSource(PivotGridControl.ChartProvideDataByColumnsProperty, value); } }


		/// <summary>
		/// Bool flag for passing empty cells into chart data, read and written through the
		/// ChartProvideEmptyCellsProperty key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideEmptyCells")]
		public bool ChartProvideEmptyCells { get { return this.GetValue<bool>(PivotGridControl.ChartProvideEmptyCellsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideEmptyCellsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideEmptyCells, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideEmptyCells")]
		public System.Windows.Markup.MarkupExtension ChartProvideEmptyCells_Source { get { return GetSource_(PivotGridControl.ChartProvideEmptyCellsProperty); } set { SetSource(PivotGridControl.ChartProvideEmptyCellsProperty, value); } }


		/// <summary>
		/// Bool flag for row custom totals, the row-side mirror of ChartProvideColumnCustomTotals
		/// with its own key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowCustomTotals")]
		public bool ChartProvideRowCustomTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideRowCustomTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideRowCustomTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideRowCustomTotals, written through SetSource.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowCustomTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideRowCustomTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideRowCustomTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideRowCustomTotalsProperty, value); } }


		/// <summary>
		/// Hidden Type setting for row field values fed to the chart, the row-side mirror of
		/// ChartProvideColumnFieldValuesAsType. Browsable(false) keeps it out of property browsers.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowFieldValuesAsType")]
		public System.Type ChartProvideRowFieldValuesAsType { get { return this.GetValue<System.Type>(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty, value); } }
		/// <summary>
		/// Same hidden, categorized metadata as the Type property above; only the attribute order
		/// differs, which changes nothing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowFieldValuesAsType")]
		[System.ComponentModel.Category("ChartDataSource Options")]
		public System.Windows.Markup.MarkupExtension ChartProvideRowFieldValuesAsType_Source { get { return GetSource_(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty); } set { SetSource(PivotGridControl.ChartProvideRowFieldValuesAsTypeProperty, value); } }


		/// <summary>
		/// Bool flag for row grand totals in chart data, stored under
		/// ChartProvideRowGrandTotalsProperty.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowGrandTotals")]
		public bool ChartProvideRowGrandTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideRowGrandTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideRowGrandTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideRowGrandTotals, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowGrandTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideRowGrandTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideRowGrandTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideRowGrandTotalsProperty, value); } }


		/// <summary>
		/// Bool flag for ordinary row totals in chart data, the row-side mirror of
		/// ChartProvideColumnTotals.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowTotals")]
		public bool ChartProvideRowTotals { get { return this.GetValue<bool>(PivotGridControl.ChartProvideRowTotalsProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartProvideRowTotalsProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartProvideRowTotals, written through SetSource under
		/// ChartProvideRowTotalsProperty.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartProvideRowTotals")]
		public System.Windows.Markup.MarkupExtension ChartProvideRowTotals_Source { get { return GetSource_(PivotGridControl.ChartProvideRowTotalsProperty); } set { SetSource(PivotGridControl.ChartProvideRowTotalsProperty, value); } }


		/// <summary>
		/// Bool flag limiting chart data to the selection when true, forwarded to SetValue
		/// unchanged.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartSelectionOnly")]
		public bool ChartSelectionOnly { get { return this.GetValue<bool>(PivotGridControl.ChartSelectionOnlyProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartSelectionOnlyProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartSelectionOnly, so the flag can follow another property
		/// through a binding.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartSelectionOnly")]
		public System.Windows.Markup.MarkupExtension ChartSelectionOnly_Source { get { return GetSource_(PivotGridControl.ChartSelectionOnlyProperty); } set { SetSource(PivotGridControl.ChartSelectionOnlyProperty, value); } }


		/// <summary>
		/// Integer chart update delay. No bounds are enforced here, so any int, including
		/// negatives, reaches SetValue.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartUpdateDelay")]
		public int ChartUpdateDelay { get { return this.GetValue<int>(PivotGridControl.ChartUpdateDelayProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ChartUpdateDelayProperty, value); } }
		/// <summary>
		/// Markup-extension form of ChartUpdateDelay and the last member in the "ChartDataSource
		/// Options" category in this file.
		/// </summary>
		[System.ComponentModel.Category("ChartDataSource Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ChartUpdateDelay")]
		public System.Windows.Markup.MarkupExtension ChartUpdateDelay_Source { get { return GetSource_(PivotGridControl.ChartUpdateDelayProperty); } set { SetSource(PivotGridControl.ChartUpdateDelayProperty, value); } }


		/// <summary>
		/// Enum setting of type CopyCollapsedValuesMode for clipboard copying, filed under
		/// "Behavior Options" and read through GetValue with that enum type.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyCollapsedValuesMode")]
		public DevExpress.Xpf.PivotGrid.CopyCollapsedValuesMode ClipboardCopyCollapsedValuesMode { get { return this.GetValue<DevExpress.Xpf.PivotGrid.CopyCollapsedValuesMode>(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty, value); } }
		/// <summary>
		/// Markup-extension form of ClipboardCopyCollapsedValuesMode, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyCollapsedValuesMode")]
		public System.Windows.Markup.MarkupExtension ClipboardCopyCollapsedValuesMode_Source { get { return GetSource_(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty); } set { SetSource(PivotGridControl.ClipboardCopyCollapsedValuesModeProperty, value); } }


		/// <summary>
		/// Enum setting of type CopyMultiSelectionMode, hidden from property browsers by
		/// Browsable(false) while still categorized as "Behavior Options".
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyMultiSelectionMode")]
		public DevExpress.Xpf.PivotGrid.CopyMultiSelectionMode ClipboardCopyMultiSelectionMode { get { return this.GetValue<DevExpress.Xpf.PivotGrid.CopyMultiSelectionMode>(PivotGridControl.ClipboardCopyMultiSelectionModeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ClipboardCopyMultiSelectionModeProperty, value); } }
		/// <summary>
		/// Hidden like its value counterpart. SetSource stores the extension under
		/// ClipboardCopyMultiSelectionModeProperty.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ClipboardCopyMultiSelectionMode")]
		public System.Windows.Markup.MarkupExtension ClipboardCopyMultiSelectionMode_Source { get { return GetSource_(PivotGridControl.ClipboardCopyMultiSelectionModeProperty); } set { SetSource(PivotGridControl.ClipboardCopyMultiSelectionModeProperty, value); } }


		/// <summary>
		/// Reuses WPF's System.Windows.VerticalAlignment enum for column field values. Setting
		/// VerticalAlignment.Center calls SetValue(ColumnFieldValuesAlignmentProperty,
		/// VerticalAlignment.Center).
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ColumnFieldValuesAlignment")]
		public System.Windows.VerticalAlignment ColumnFieldValuesAlignment { get { return this.GetValue<System.Windows.VerticalAlignment>(PivotGridControl.ColumnFieldValuesAlignmentProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ColumnFieldValuesAlignmentProperty, value); } }
		/// <summary>
		/// Markup-extension form of ColumnFieldValuesAlignment, filed under "View Options" with it.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ColumnFieldValuesAlignment")]
		public System.Windows.Markup.MarkupExtension ColumnFieldValuesAlignment_Source { get { return GetSource_(PivotGridControl.ColumnFieldValuesAlignmentProperty); } set { SetSource(PivotGridControl.ColumnFieldValuesAlignmentProperty, value); } }


		/// <summary>
		/// FieldColumnTotalsLocation enum setting for where column totals sit, read through
		/// GetValue&lt;FieldColumnTotalsLocation&gt;.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ColumnTotalsLocation")]
		public DevExpress.Xpf.PivotGrid.FieldColumnTotalsLocation ColumnTotalsLocation { get { return this.GetValue<DevExpress.Xpf.PivotGrid.FieldColumnTotalsLocation>(PivotGridControl.ColumnTotalsLocationProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ColumnTotalsLocationProperty, value); } }
		/// <summary>
		/// Markup-extension form of ColumnTotalsLocation, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ColumnTotalsLocation")]
		public System.Windows.Markup.MarkupExtension ColumnTotalsLocation_Source { get { return GetSource_(PivotGridControl.ColumnTotalsLocationProperty); } set { SetSource(PivotGridControl.ColumnTotalsLocationProperty, value); } }


		/// <summary>
		/// DataTemplate setting and the only member, with its pair below, in the "Conditional
		/// Formatting" category. A template object assigned here is passed to SetValue as given.
		/// </summary>
		[System.ComponentModel.Category("Conditional Formatting")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ConditionalFormattingManagerServiceTemplate")]
		public System.Windows.DataTemplate ConditionalFormattingManagerServiceTemplate { get { return this.GetValue<System.Windows.DataTemplate>(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty, value); } }
		/// <summary>
		/// Markup-extension form of ConditionalFormattingManagerServiceTemplate, suited to
		/// supplying the template through a resource reference.
		/// </summary>
		[System.ComponentModel.Category("Conditional Formatting")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ConditionalFormattingManagerServiceTemplate")]
		public System.Windows.Markup.MarkupExtension ConditionalFormattingManagerServiceTemplate_Source { get { return GetSource_(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty); } set { SetSource(PivotGridControl.ConditionalFormattingManagerServiceTemplateProperty, value); } }


		/// <summary>
		/// Bool flag for including field values when copying to the clipboard, filed with the other
		/// clipboard settings under "Behavior Options".
		/// </summary>
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CopyToClipboardWithFieldValues")]
		public bool CopyToClipboardWithFieldValues { get { return this.GetValue<bool>(PivotGridControl.CopyToClipboardWithFieldValuesProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.CopyToClipboardWithFieldValuesProperty, value); } }
		/// <summary>
		/// Markup-extension form of CopyToClipboardWithFieldValues, written through SetSource.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CopyToClipboardWithFieldValues")]
		public System.Windows.Markup.MarkupExtension CopyToClipboardWithFieldValues_Source { get { return GetSource_(PivotGridControl.CopyToClipboardWithFieldValuesProperty); } set { SetSource(PivotGridControl.CopyToClipboardWithFieldValuesProperty, value); } }


		/// <summary>
		/// DataFieldArea enum setting and the first of the "DataField Options" group. It is read
		/// through GetValue&lt;DataFieldArea&gt; with the same DataFieldAreaProperty key used by
		/// the setter.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldArea")]
		public DevExpress.Xpf.PivotGrid.DataFieldArea DataFieldArea { get { return this.GetValue<DevExpress.Xpf.PivotGrid.DataFieldArea>(PivotGridControl.DataFieldAreaProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldAreaProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataFieldArea, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldArea")]
		public System.Windows.Markup.MarkupExtension DataFieldArea_Source { get { return GetSource_(PivotGridControl.DataFieldAreaProperty); } set { SetSource(PivotGridControl.DataFieldAreaProperty, value); } }


		/// <summary>
		/// Integer position for the data field area. The setter adds no range check, so an index
		/// such as -1 reaches SetValue unchanged.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldAreaIndex")]
		public int DataFieldAreaIndex { get { return this.GetValue<int>(PivotGridControl.DataFieldAreaIndexProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldAreaIndexProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataFieldAreaIndex.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldAreaIndex")]
		public System.Windows.Markup.MarkupExtension DataFieldAreaIndex_Source { get { return GetSource_(PivotGridControl.DataFieldAreaIndexProperty); } set { SetSource(PivotGridControl.DataFieldAreaIndexProperty, value); } }


		/// <summary>
		/// String caption for the data field. Null or an empty string is forwarded to SetValue
		/// without any check here.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldCaption")]
		public string DataFieldCaption { get { return this.GetValue<string>(PivotGridControl.DataFieldCaptionProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldCaptionProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataFieldCaption, so the caption can come from a binding or a
		/// resource.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldCaption")]
		public System.Windows.Markup.MarkupExtension DataFieldCaption_Source { get { return GetSource_(PivotGridControl.DataFieldCaptionProperty); } set { SetSource(PivotGridControl.DataFieldCaptionProperty, value); } }


		/// <summary>
		/// Double height for the data field. No check for NaN, infinity or negative values is made
		/// before SetValue.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldHeight")]
		public double DataFieldHeight { get { return this.GetValue<double>(PivotGridControl.DataFieldHeightProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldHeightProperty, value); } }
		/// <summary>
		/// Same metadata as DataFieldHeight above; the attribute order has no effect.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldHeight")]
		[System.ComponentModel.Category("DataField Options")]
		public System.Windows.Markup.MarkupExtension DataFieldHeight_Source { get { return GetSource_(PivotGridControl.DataFieldHeightProperty); } set { SetSource(PivotGridControl.DataFieldHeightProperty, value); } }


		/// <summary>
		/// UnboundExpressionMode enum setting filed under "Data Options", so property browsers list
		/// it beside DataProcessingEngine rather than with the DataField settings around it.
		/// </summary>
		[System.ComponentModel.Category("Data Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldUnboundExpressionMode")]
		public DevExpress.Xpf.PivotGrid.UnboundExpressionMode DataFieldUnboundExpressionMode { get { return this.GetValue<DevExpress.Xpf.PivotGrid.UnboundExpressionMode>(PivotGridControl.DataFieldUnboundExpressionModeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldUnboundExpressionModeProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataFieldUnboundExpressionMode, sharing its key and its "Data
		/// Options" category.
		/// </summary>
		[System.ComponentModel.Category("Data Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldUnboundExpressionMode")]
		public System.Windows.Markup.MarkupExtension DataFieldUnboundExpressionMode_Source { get { return GetSource_(PivotGridControl.DataFieldUnboundExpressionModeProperty); } set { SetSource(PivotGridControl.DataFieldUnboundExpressionModeProperty, value); } }


		/// <summary>
		/// Double width for the data field, the counterpart of DataFieldHeight, forwarded to
		/// SetValue without checks.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldWidth")]
		public double DataFieldWidth { get { return this.GetValue<double>(PivotGridControl.DataFieldWidthProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataFieldWidthProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataFieldWidth.
		/// </summary>
		[System.ComponentModel.Category("DataField Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataFieldWidth")]
		public System.Windows.Markup.MarkupExtension DataFieldWidth_Source { get { return GetSource_(PivotGridControl.DataFieldWidthProperty); } set { SetSource(PivotGridControl.DataFieldWidthProperty, value); } }


		/// <summary>
		/// DataHeadersDisplayMode enum setting and, with its pair, the only member in the "Layout"
		/// category here.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataHeadersDisplayMode")]
		public DevExpress.Xpf.PivotGrid.DataHeadersDisplayMode DataHeadersDisplayMode { get { return this.GetValue<DevExpress.Xpf.PivotGrid.DataHeadersDisplayMode>(PivotGridControl.DataHeadersDisplayModeProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataHeadersDisplayModeProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataHeadersDisplayMode, written through SetSource.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataHeadersDisplayMode")]
		public System.Windows.Markup.MarkupExtension DataHeadersDisplayMode_Source { get { return GetSource_(PivotGridControl.DataHeadersDisplayModeProperty); } set { SetSource(PivotGridControl.DataHeadersDisplayModeProperty, value); } }


		/// <summary>
		/// DataProcessingEngine enum setting under "Data Options", read through
		/// GetValue&lt;DataProcessingEngine&gt;.
		/// </summary>
		[System.ComponentModel.Category("Data Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataProcessingEngine")]
		public DevExpress.Xpf.PivotGrid.DataProcessingEngine DataProcessingEngine { get { return this.GetValue<DevExpress.Xpf.PivotGrid.DataProcessingEngine>(PivotGridControl.DataProcessingEngineProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataProcessingEngineProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataProcessingEngine, sharing its key.
		/// </summary>
		[System.ComponentModel.Category("Data Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataProcessingEngine")]
		public System.Windows.Markup.MarkupExtension DataProcessingEngine_Source { get { return GetSource_(PivotGridControl.DataProcessingEngineProperty); } set { SetSource(PivotGridControl.DataProcessingEngineProperty, value); } }


		/// <summary>
		/// Typed as object, so the setter accepts any instance without a type check here and the
		/// getter returns it through GetValue&lt;object&gt;. It is the only member in the "Data"
		/// category.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataSource")]
		public object DataSource { get { return this.GetValue<object>(PivotGridControl.DataSourceProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DataSourceProperty, value); } }
		/// <summary>
		/// Markup-extension form of DataSource, the usual route when the source comes from a
		/// binding to a view model.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataSource")]
		public System.Windows.Markup.MarkupExtension DataSource_Source { get { return GetSource_(PivotGridControl.DataSourceProperty); } set { SetSource(PivotGridControl.DataSourceProperty, value); } }


		/// <summary>
		/// Bool flag under "Customization Options", the only member in that category in this file,
		/// read and written through DeferredUpdatesProperty.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DeferredUpdates")]
		public bool DeferredUpdates { get { return this.GetValue<bool>(PivotGridControl.DeferredUpdatesProperty, typeof(DevExpress.Xpf.PivotGrid.PivotGridControl)); } set { SetValue(PivotGridControl.DeferredUpdatesProperty, value); } }
	}
}

#pragma warning restore 1591
