/*
 * Exposes PivotGridControl dependency properties and routed events as typed members of a style
 * object, so a style can be written in code or markup with ordinary property and event syntax.
 * Most properties come in two forms keyed by the same identifier. A typed accessor reads through
 * GetValue<T> with typeof(PivotGridControl) and writes through SetValue. A companion _Source
 * accessor of type MarkupExtension goes through GetSource_ and SetSource. Events forward add and
 * remove to AddHandler and RemoveHandler with PivotGridControl's routed event identifiers. All
 * stored state sits in the ControlStyle base, keyed by those identifiers; warning 1591 (missing
 * XML comments) is suppressed until the restore at the end.
 */
#pragma warning disable 1591
namespace DevExpress.Xpf.PivotGrid.TypedStyles {
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Controls;
	using System.Windows.Controls.TypedStyles;
	using DevExpress.Xpf.Utils;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.PivotGrid;



	public partial class PivotGridControlStyle : ControlStyle {
		/// <summary>
		/// Only a MarkupExtension form of ShowPrefilterPanelMode appears here. The Category
		/// attribute places it under "Data" in a property grid, and DXTypedStyleDescription ties it
		/// to PivotGridControl's member of the same name.
		/// </summary>
		[System.ComponentModel.Category("Data"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowPrefilterPanelMode")]
		public System.Windows.Markup.MarkupExtension ShowPrefilterPanelMode_Source {
			// Reads back whatever markup extension was stored for ShowPrefilterPanelModeProperty
			// through the base class, not a resolved value.
			get { return GetSource_(PivotGridControl.ShowPrefilterPanelModeProperty); }
			// Stores the extension against the same identifier that a typed accessor would use, so
			// both forms target one entry in the style.
			set { SetSource(PivotGridControl.ShowPrefilterPanelModeProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of ShowRowGrandTotalHeader. GetValue is given typeof(PivotGridControl)
		/// alongside the identifier, so the owner type is passed on every read.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotalHeader")]
		public bool ShowRowGrandTotalHeader { get { return GetValue<bool>(PivotGridControl.ShowRowGrandTotalHeaderProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ShowRowGrandTotalHeaderProperty, value); } }

		/// <summary>
		/// Markup form of ShowRowGrandTotalHeader, shown in the same "View Options" category as the
		/// bool form so the two appear together.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotalHeader")]
		public System.Windows.Markup.MarkupExtension ShowRowGrandTotalHeader_Source {
			// Goes through GetSource_, the base-class read used by every _Source getter in this
			// class.
			get { return GetSource_(PivotGridControl.ShowRowGrandTotalHeaderProperty); }
			// Uses ShowRowGrandTotalHeaderProperty, the same key as the typed setter above, so
			// both forms write to one property.
			set { SetSource(PivotGridControl.ShowRowGrandTotalHeaderProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of ShowRowGrandTotals; setting true passes true straight to SetValue
		/// with ShowRowGrandTotalsProperty, with no check in between.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotals")]
		public bool ShowRowGrandTotals { get { return GetValue<bool>(PivotGridControl.ShowRowGrandTotalsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ShowRowGrandTotalsProperty, value); } }

		/// <summary>
		/// Markup form of ShowRowGrandTotals, for assigning an extension object rather than a
		/// literal bool.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowGrandTotals")]
		public System.Windows.Markup.MarkupExtension ShowRowGrandTotals_Source {
			// Returns the stored MarkupExtension for ShowRowGrandTotalsProperty through the base
			// class.
			get { return GetSource_(PivotGridControl.ShowRowGrandTotalsProperty); }
			// Keyed by ShowRowGrandTotalsProperty; pointing it at another identifier would make
			// the typed and markup forms disagree.
			set { SetSource(PivotGridControl.ShowRowGrandTotalsProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of ShowRowHeaders. Reads use GetValue&lt;bool&gt;, so the stored value
		/// comes back as a bool rather than an object.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowHeaders")]
		public bool ShowRowHeaders { get { return GetValue<bool>(PivotGridControl.ShowRowHeadersProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ShowRowHeadersProperty, value); } }

		/// <summary>
		/// Markup form of ShowRowHeaders, under "View Options" like its typed twin.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowHeaders")]
		public System.Windows.Markup.MarkupExtension ShowRowHeaders_Source {
			// Reads the ShowRowHeadersProperty extension from the base class.
			get { return GetSource_(PivotGridControl.ShowRowHeadersProperty); }
			// Writes the ShowRowHeadersProperty extension through SetSource.
			set { SetSource(PivotGridControl.ShowRowHeadersProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of ShowRowTotals, keyed by ShowRowTotalsProperty for both get and set.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowTotals")]
		public bool ShowRowTotals { get { return GetValue<bool>(PivotGridControl.ShowRowTotalsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ShowRowTotalsProperty, value); } }

		/// <summary>
		/// Markup form of ShowRowTotals; both attributes repeat the typed member's category and
		/// description so designers group them.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowRowTotals")]
		public System.Windows.Markup.MarkupExtension ShowRowTotals_Source {
			// Returns the extension held for ShowRowTotalsProperty.
			get { return GetSource_(PivotGridControl.ShowRowTotalsProperty); }
			// Stores the extension for ShowRowTotalsProperty.
			set { SetSource(PivotGridControl.ShowRowTotalsProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of ShowTotalsForSingleValues, passing ShowTotalsForSingleValuesProperty
		/// and the owner type on each read.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowTotalsForSingleValues")]
		public bool ShowTotalsForSingleValues { get { return GetValue<bool>(PivotGridControl.ShowTotalsForSingleValuesProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ShowTotalsForSingleValuesProperty, value); } }

		/// <summary>
		/// Markup form of ShowTotalsForSingleValues, for extension objects instead of a literal
		/// bool.
		/// </summary>
		[System.ComponentModel.Category("View Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ShowTotalsForSingleValues")]
		public System.Windows.Markup.MarkupExtension ShowTotalsForSingleValues_Source {
			// Reads the extension held under ShowTotalsForSingleValuesProperty.
			get { return GetSource_(PivotGridControl.ShowTotalsForSingleValuesProperty); }
			// Writes the extension under ShowTotalsForSingleValuesProperty.
			set { SetSource(PivotGridControl.ShowTotalsForSingleValuesProperty, value); }
		}

		
		/// <summary>
		/// Typed form of SortBySummaryDefaultOrder with the enum type FieldSortBySummaryOrder, so a
		/// setter only compiles with a member of that enum, placed under "Behavior Options".
		/// </summary>
		[System.ComponentModel.Category("Behavior Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "SortBySummaryDefaultOrder")]
		public FieldSortBySummaryOrder SortBySummaryDefaultOrder { get { return GetValue<FieldSortBySummaryOrder>(PivotGridControl.SortBySummaryDefaultOrderProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.SortBySummaryDefaultOrderProperty, value); } }

		/// <summary>
		/// Markup form of SortBySummaryDefaultOrder, sharing its identifier and category.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "SortBySummaryDefaultOrder")]
		public System.Windows.Markup.MarkupExtension SortBySummaryDefaultOrder_Source {
			// Reads the extension for SortBySummaryDefaultOrderProperty.
			get { return GetSource_(PivotGridControl.SortBySummaryDefaultOrderProperty); }
			// Writes the extension for SortBySummaryDefaultOrderProperty.
			set { SetSource(PivotGridControl.SortBySummaryDefaultOrderProperty, value); }
		}

		
		/// <summary>
		/// Typed form of SummaryDataSourceFieldNaming. The property and its enum type share a name;
		/// inside the accessors the name in GetValue&lt;...&gt; refers to the enum type. Category
		/// "DataField Options".
		/// </summary>
		[System.ComponentModel.Category("DataField Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "SummaryDataSourceFieldNaming")]
		public SummaryDataSourceFieldNaming SummaryDataSourceFieldNaming { get { return GetValue<SummaryDataSourceFieldNaming>(PivotGridControl.SummaryDataSourceFieldNamingProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.SummaryDataSourceFieldNamingProperty, value); } }

		/// <summary>
		/// Markup form of SummaryDataSourceFieldNaming under the same "DataField Options" category.
		/// </summary>
		[System.ComponentModel.Category("DataField Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "SummaryDataSourceFieldNaming")]
		public System.Windows.Markup.MarkupExtension SummaryDataSourceFieldNaming_Source {
			// Reads the extension for SummaryDataSourceFieldNamingProperty.
			get { return GetSource_(PivotGridControl.SummaryDataSourceFieldNamingProperty); }
			// Writes the extension for SummaryDataSourceFieldNamingProperty.
			set { SetSource(PivotGridControl.SummaryDataSourceFieldNamingProperty, value); }
		}

		
		/// <summary>
		/// Typed bool form of UseAsyncMode under "Behavior Options", keyed by UseAsyncModeProperty.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "UseAsyncMode")]
		public bool UseAsyncMode { get { return GetValue<bool>(PivotGridControl.UseAsyncModeProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.UseAsyncModeProperty, value); } }

		/// <summary>
		/// Markup form of UseAsyncMode, which lets the flag be set by an extension object rather
		/// than a literal.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "UseAsyncMode")]
		public System.Windows.Markup.MarkupExtension UseAsyncMode_Source {
			// Reads the extension for UseAsyncModeProperty.
			get { return GetSource_(PivotGridControl.UseAsyncModeProperty); }
			// Writes the extension for UseAsyncModeProperty.
			set { SetSource(PivotGridControl.UseAsyncModeProperty, value); }
		}

		
		/// <summary>
		/// First of eight Brush properties under "Brushes". Each reads with GetValue&lt;Brush&gt;
		/// and writes the given Brush object through SetValue; a null brush is passed on as is.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueBackground")]
		public System.Windows.Media.Brush ValueBackground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueBackgroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueBackground, for assigning a brush through an extension such as a
		/// resource lookup instead of a Brush instance.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueBackground")]
		public System.Windows.Markup.MarkupExtension ValueBackground_Source {
			// Reads the extension for ValueBackgroundProperty.
			get { return GetSource_(PivotGridControl.ValueBackgroundProperty); }
			// Writes the extension for ValueBackgroundProperty.
			set { SetSource(PivotGridControl.ValueBackgroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueForeground, the foreground partner of ValueBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueForeground")]
		public System.Windows.Media.Brush ValueForeground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueForegroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueForeground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueForeground")]
		public System.Windows.Markup.MarkupExtension ValueForeground_Source {
			// Reads the extension for ValueForegroundProperty.
			get { return GetSource_(PivotGridControl.ValueForegroundProperty); }
			// Writes the extension for ValueForegroundProperty.
			set { SetSource(PivotGridControl.ValueForegroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueSelectedBackground, a separate identifier from ValueBackground,
		/// so setting one leaves the other untouched.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedBackground")]
		public System.Windows.Media.Brush ValueSelectedBackground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueSelectedBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueSelectedBackgroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueSelectedBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedBackground")]
		public System.Windows.Markup.MarkupExtension ValueSelectedBackground_Source {
			// Reads the extension for ValueSelectedBackgroundProperty.
			get { return GetSource_(PivotGridControl.ValueSelectedBackgroundProperty); }
			// Writes the extension for ValueSelectedBackgroundProperty.
			set { SetSource(PivotGridControl.ValueSelectedBackgroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueSelectedForeground, paired with ValueSelectedBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedForeground")]
		public System.Windows.Media.Brush ValueSelectedForeground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueSelectedForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueSelectedForegroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueSelectedForeground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueSelectedForeground")]
		public System.Windows.Markup.MarkupExtension ValueSelectedForeground_Source {
			// Reads the extension for ValueSelectedForegroundProperty.
			get { return GetSource_(PivotGridControl.ValueSelectedForegroundProperty); }
			// Writes the extension for ValueSelectedForegroundProperty.
			set { SetSource(PivotGridControl.ValueSelectedForegroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueTotalBackground, its own identifier apart from the plain and
		/// selected value brushes.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalBackground")]
		public System.Windows.Media.Brush ValueTotalBackground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueTotalBackgroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueTotalBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalBackground")]
		public System.Windows.Markup.MarkupExtension ValueTotalBackground_Source {
			// Reads the extension for ValueTotalBackgroundProperty.
			get { return GetSource_(PivotGridControl.ValueTotalBackgroundProperty); }
			// Writes the extension for ValueTotalBackgroundProperty.
			set { SetSource(PivotGridControl.ValueTotalBackgroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueTotalForeground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalForeground")]
		public System.Windows.Media.Brush ValueTotalForeground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueTotalForegroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueTotalForeground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalForeground")]
		public System.Windows.Markup.MarkupExtension ValueTotalForeground_Source {
			// Reads the extension for ValueTotalForegroundProperty.
			get { return GetSource_(PivotGridControl.ValueTotalForegroundProperty); }
			// Writes the extension for ValueTotalForegroundProperty.
			set { SetSource(PivotGridControl.ValueTotalForegroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueTotalSelectedBackground, the fourth background identifier in
		/// this group alongside ValueBackground, ValueSelectedBackground and ValueTotalBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedBackground")]
		public System.Windows.Media.Brush ValueTotalSelectedBackground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalSelectedBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueTotalSelectedBackgroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueTotalSelectedBackground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedBackground")]
		public System.Windows.Markup.MarkupExtension ValueTotalSelectedBackground_Source {
			// Reads the extension for ValueTotalSelectedBackgroundProperty.
			get { return GetSource_(PivotGridControl.ValueTotalSelectedBackgroundProperty); }
			// Writes the extension for ValueTotalSelectedBackgroundProperty.
			set { SetSource(PivotGridControl.ValueTotalSelectedBackgroundProperty, value); }
		}

		
		/// <summary>
		/// Typed Brush form of ValueTotalSelectedForeground, last of the eight brush identifiers.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedForeground")]
		public System.Windows.Media.Brush ValueTotalSelectedForeground { get { return GetValue<System.Windows.Media.Brush>(PivotGridControl.ValueTotalSelectedForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.ValueTotalSelectedForegroundProperty, value); } }

		/// <summary>
		/// Markup form of ValueTotalSelectedForeground.
		/// </summary>
		[System.ComponentModel.Category("Brushes"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "ValueTotalSelectedForeground")]
		public System.Windows.Markup.MarkupExtension ValueTotalSelectedForeground_Source {
			// Reads the extension for ValueTotalSelectedForegroundProperty.
			get { return GetSource_(PivotGridControl.ValueTotalSelectedForegroundProperty); }
			// Writes the extension for ValueTotalSelectedForegroundProperty.
			set { SetSource(PivotGridControl.ValueTotalSelectedForegroundProperty, value); }
		}

		
		/// <summary>
		/// Typed double form of FieldHeaderDragIndicatorSize. It has no Category attribute, unlike
		/// the members above, so a property grid cannot group it by one. A value such as 12.0 goes
		/// to SetValue unchanged, with no range check here.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorSize")]
		public double FieldHeaderDragIndicatorSize { get { return GetValue<double>(PivotGridControl.FieldHeaderDragIndicatorSizeProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.FieldHeaderDragIndicatorSizeProperty, value); } }

		/// <summary>
		/// Markup form of FieldHeaderDragIndicatorSize, also without a Category attribute.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorSize")]
		public System.Windows.Markup.MarkupExtension FieldHeaderDragIndicatorSize_Source {
			// Reads the extension for FieldHeaderDragIndicatorSizeProperty.
			get { return GetSource_(PivotGridControl.FieldHeaderDragIndicatorSizeProperty); }
			// Writes the extension for FieldHeaderDragIndicatorSizeProperty.
			set { SetSource(PivotGridControl.FieldHeaderDragIndicatorSizeProperty, value); }
		}

		
		/// <summary>
		/// Typed form of PivotGrid, whose value type is PivotGridControl itself, so the style holds
		/// a reference to a control instance rather than a flag or brush; no Category attribute.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "PivotGrid")]
		public PivotGridControl PivotGrid { get { return GetValue<PivotGridControl>(PivotGridControl.PivotGridProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PivotGridProperty, value); } }

		/// <summary>
		/// Markup form of PivotGrid.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "PivotGrid")]
		public System.Windows.Markup.MarkupExtension PivotGrid_Source {
			// Reads the extension for PivotGridProperty.
			get { return GetSource_(PivotGridControl.PivotGridProperty); }
			// Writes the extension for PivotGridProperty.
			set { SetSource(PivotGridControl.PivotGridProperty, value); }
		}

		
		/// <summary>
		/// First of the routed events. Subscribing forwards the handler with
		/// AsyncOperationCompletedEvent to the base AddHandler, and unsubscribing to RemoveHandler,
		/// so this class keeps no delegate field of its own.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "AsyncOperationCompleted")]
		public event System.Windows.RoutedEventHandler AsyncOperationCompleted { add { AddHandler(PivotGridControl.AsyncOperationCompletedEvent, value); } remove { RemoveHandler(PivotGridControl.AsyncOperationCompletedEvent, value); } }

		/// <summary>
		/// AsyncOperationStarting uses plain RoutedEventHandler, the same delegate type as
		/// AsyncOperationCompleted, so one handler method can serve both.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "AsyncOperationStarting")]
		public event System.Windows.RoutedEventHandler AsyncOperationStarting { add { AddHandler(PivotGridControl.AsyncOperationStartingEvent, value); } remove { RemoveHandler(PivotGridControl.AsyncOperationStartingEvent, value); } }

		/// <summary>
		/// BeforeLoadLayout takes PivotLayoutAllowEventHandler, so a plain RoutedEventHandler does
		/// not compile here.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "BeforeLoadLayout")]
		public event PivotLayoutAllowEventHandler BeforeLoadLayout { add { AddHandler(PivotGridControl.BeforeLoadLayoutEvent, value); } remove { RemoveHandler(PivotGridControl.BeforeLoadLayoutEvent, value); } }

		/// <summary>
		/// BeginRefresh forwards to BeginRefreshEvent with a plain RoutedEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "BeginRefresh")]
		public event System.Windows.RoutedEventHandler BeginRefresh { add { AddHandler(PivotGridControl.BeginRefreshEvent, value); } remove { RemoveHandler(PivotGridControl.BeginRefreshEvent, value); } }

		/// <summary>
		/// BrushChanged takes PivotBrushChangedEventHandler and forwards to BrushChangedEvent.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "BrushChanged")]
		public event PivotBrushChangedEventHandler BrushChanged { add { AddHandler(PivotGridControl.BrushChangedEvent, value); } remove { RemoveHandler(PivotGridControl.BrushChangedEvent, value); } }

		/// <summary>
		/// CellClick and CellDoubleClick share PivotCellEventHandler but use separate identifiers,
		/// so a handler added to one is not added to the other.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CellClick")]
		public event PivotCellEventHandler CellClick { add { AddHandler(PivotGridControl.CellClickEvent, value); } remove { RemoveHandler(PivotGridControl.CellClickEvent, value); } }

		/// <summary>
		/// CellDoubleClick forwards to CellDoubleClickEvent.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CellDoubleClick")]
		public event PivotCellEventHandler CellDoubleClick { add { AddHandler(PivotGridControl.CellDoubleClickEvent, value); } remove { RemoveHandler(PivotGridControl.CellDoubleClickEvent, value); } }

		/// <summary>
		/// CellSelectionChanged uses a plain RoutedEventHandler, unlike the two cell click events.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CellSelectionChanged")]
		public event System.Windows.RoutedEventHandler CellSelectionChanged { add { AddHandler(PivotGridControl.CellSelectionChangedEvent, value); } remove { RemoveHandler(PivotGridControl.CellSelectionChangedEvent, value); } }

		/// <summary>
		/// CustomCellAppearance takes PivotCustomCellAppearanceEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomCellAppearance")]
		public event PivotCustomCellAppearanceEventHandler CustomCellAppearance { add { AddHandler(PivotGridControl.CustomCellAppearanceEvent, value); } remove { RemoveHandler(PivotGridControl.CustomCellAppearanceEvent, value); } }

		/// <summary>
		/// CustomCellDisplayText takes PivotCellDisplayTextEventHandler, a different delegate from
		/// CustomCellValue below.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomCellDisplayText")]
		public event PivotCellDisplayTextEventHandler CustomCellDisplayText { add { AddHandler(PivotGridControl.CustomCellDisplayTextEvent, value); } remove { RemoveHandler(PivotGridControl.CustomCellDisplayTextEvent, value); } }

		/// <summary>
		/// CustomCellValue takes PivotCellValueEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomCellValue")]
		public event PivotCellValueEventHandler CustomCellValue { add { AddHandler(PivotGridControl.CustomCellValueEvent, value); } remove { RemoveHandler(PivotGridControl.CustomCellValueEvent, value); } }

		/// <summary>
		/// CustomFieldValueCells takes PivotCustomFieldValueCellsEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomFieldValueCells")]
		public event PivotCustomFieldValueCellsEventHandler CustomFieldValueCells { add { AddHandler(PivotGridControl.CustomFieldValueCellsEvent, value); } remove { RemoveHandler(PivotGridControl.CustomFieldValueCellsEvent, value); } }

		/// <summary>
		/// CustomFilterPopupItems takes PivotCustomFilterPopupItemsEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomFilterPopupItems")]
		public event PivotCustomFilterPopupItemsEventHandler CustomFilterPopupItems { add { AddHandler(PivotGridControl.CustomFilterPopupItemsEvent, value); } remove { RemoveHandler(PivotGridControl.CustomFilterPopupItemsEvent, value); } }

		/// <summary>
		/// CustomPrefilterDisplayText is the one event here whose delegate name lacks the Pivot
		/// prefix: CustomPrefilterDisplayTextEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomPrefilterDisplayText")]
		public event CustomPrefilterDisplayTextEventHandler CustomPrefilterDisplayText { add { AddHandler(PivotGridControl.CustomPrefilterDisplayTextEvent, value); } remove { RemoveHandler(PivotGridControl.CustomPrefilterDisplayTextEvent, value); } }

		/// <summary>
		/// CustomValueAppearance takes PivotCustomValueAppearanceEventHandler, distinct from the
		/// cell appearance delegate.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "CustomValueAppearance")]
		public event PivotCustomValueAppearanceEventHandler CustomValueAppearance { add { AddHandler(PivotGridControl.CustomValueAppearanceEvent, value); } remove { RemoveHandler(PivotGridControl.CustomValueAppearanceEvent, value); } }

		/// <summary>
		/// DataSourceChanged forwards with a plain RoutedEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "DataSourceChanged")]
		public event System.Windows.RoutedEventHandler DataSourceChanged { add { AddHandler(PivotGridControl.DataSourceChangedEvent, value); } remove { RemoveHandler(PivotGridControl.DataSourceChangedEvent, value); } }

		/// <summary>
		/// EndRefresh forwards to EndRefreshEvent, the counterpart identifier to BeginRefreshEvent.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "EndRefresh")]
		public event System.Windows.RoutedEventHandler EndRefresh { add { AddHandler(PivotGridControl.EndRefreshEvent, value); } remove { RemoveHandler(PivotGridControl.EndRefreshEvent, value); } }

		/// <summary>
		/// FieldAreaChanged takes PivotFieldEventHandler, shared by several field events below.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldAreaChanged")]
		public event PivotFieldEventHandler FieldAreaChanged { add { AddHandler(PivotGridControl.FieldAreaChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldAreaChangedEvent, value); } }

		/// <summary>
		/// FieldAreaChanging takes PivotFieldAreaChangingEventHandler, a different type from
		/// FieldAreaChanged, so one handler method cannot subscribe to both.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldAreaChanging")]
		public event PivotFieldAreaChangingEventHandler FieldAreaChanging { add { AddHandler(PivotGridControl.FieldAreaChangingEvent, value); } remove { RemoveHandler(PivotGridControl.FieldAreaChangingEvent, value); } }

		/// <summary>
		/// FieldAreaIndexChanged takes PivotFieldEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldAreaIndexChanged")]
		public event PivotFieldEventHandler FieldAreaIndexChanged { add { AddHandler(PivotGridControl.FieldAreaIndexChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldAreaIndexChangedEvent, value); } }

		/// <summary>
		/// FieldExpandedInGroupChanged takes PivotFieldEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldExpandedInGroupChanged")]
		public event PivotFieldEventHandler FieldExpandedInGroupChanged { add { AddHandler(PivotGridControl.FieldExpandedInGroupChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldExpandedInGroupChangedEvent, value); } }

		/// <summary>
		/// FieldFilterChanged takes PivotFieldEventHandler, while FieldFilterChanging below has its
		/// own delegate.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldFilterChanged")]
		public event PivotFieldEventHandler FieldFilterChanged { add { AddHandler(PivotGridControl.FieldFilterChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldFilterChangedEvent, value); } }

		/// <summary>
		/// FieldFilterChanging takes PivotFieldFilterChangingEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldFilterChanging")]
		public event PivotFieldFilterChangingEventHandler FieldFilterChanging { add { AddHandler(PivotGridControl.FieldFilterChangingEvent, value); } remove { RemoveHandler(PivotGridControl.FieldFilterChangingEvent, value); } }

		/// <summary>
		/// FieldPropertyChanged takes PivotFieldPropertyChangedEventHandler rather than the shared
		/// field delegate.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldPropertyChanged")]
		public event PivotFieldPropertyChangedEventHandler FieldPropertyChanged { add { AddHandler(PivotGridControl.FieldPropertyChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldPropertyChangedEvent, value); } }

		/// <summary>
		/// FieldSizeChanged takes PivotFieldEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldSizeChanged")]
		public event PivotFieldEventHandler FieldSizeChanged { add { AddHandler(PivotGridControl.FieldSizeChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldSizeChangedEvent, value); } }

		/// <summary>
		/// FieldUnboundExpressionChanged takes PivotFieldEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldUnboundExpressionChanged")]
		public event PivotFieldEventHandler FieldUnboundExpressionChanged { add { AddHandler(PivotGridControl.FieldUnboundExpressionChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldUnboundExpressionChangedEvent, value); } }

		/// <summary>
		/// FieldValueCollapsed takes PivotFieldValueEventHandler, shared with FieldValueExpanded.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueCollapsed")]
		public event PivotFieldValueEventHandler FieldValueCollapsed { add { AddHandler(PivotGridControl.FieldValueCollapsedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldValueCollapsedEvent, value); } }

		/// <summary>
		/// FieldValueCollapsing takes PivotFieldValueCancelEventHandler, shared with
		/// FieldValueExpanding but not with the -ed events.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueCollapsing")]
		public event PivotFieldValueCancelEventHandler FieldValueCollapsing { add { AddHandler(PivotGridControl.FieldValueCollapsingEvent, value); } remove { RemoveHandler(PivotGridControl.FieldValueCollapsingEvent, value); } }

		/// <summary>
		/// FieldValueExpanded forwards to FieldValueExpandedEvent.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueExpanded")]
		public event PivotFieldValueEventHandler FieldValueExpanded { add { AddHandler(PivotGridControl.FieldValueExpandedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldValueExpandedEvent, value); } }

		/// <summary>
		/// FieldValueExpanding forwards to FieldValueExpandingEvent and is the last member before
		/// the warning restore.
		/// </summary>
		[System.ComponentModel.Category("Events"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueExpanding")]
		public event PivotFieldValueCancelEventHandler FieldValueExpanding { add { AddHandler(PivotGridControl.FieldValueExpandingEvent, value); } remove { RemoveHandler(PivotGridControl.FieldValueExpandingEvent, value); } }
	
	}
}
#pragma warning restore 1591
