using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Grid.TypedStyles {

	/// <summary>
	/// A typed setter collection for TableView. Each plain property writes a fixed value and each
	/// _Source twin writes a markup extension, and both are keyed by the same TableView dependency
	/// property.
	/// </summary>
	public class TableViewStyle : GridViewBaseStyle {
		/// <summary>
		/// Every property below reads and writes TableView dependency property identifiers, so the
		/// target type returned here must stay TableView. Another type would make the stored
		/// setters name properties the target does not own.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(TableView);
		}
		/// <summary>
		/// Gets or sets whether to allow users to move bands using keyboard shortcuts. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowAdvancedHorizontalNavigation")]
		public bool AllowAdvancedHorizontalNavigation {
			// The getter passes typeof(TableView) along with the property identifier, so the value
			// is looked up for the TableView owner. Keep that type argument in step with
			// GetTargetType when adding members.
			get { return GetValue<bool>(TableView.AllowAdvancedHorizontalNavigationProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowAdvancedHorizontalNavigationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowAdvancedHorizontalNavigation")]
		public System.Windows.Markup.MarkupExtension AllowAdvancedHorizontalNavigation_Source {
			// The _Source twin is keyed by the same dependency property as the typed
			// AllowAdvancedHorizontalNavigation above. A markup extension set here and a plain
			// value set there address one property of the target, not two separate ones.
			get { return GetSource_(TableView.AllowAdvancedHorizontalNavigationProperty); }
			set { SetSource(TableView.AllowAdvancedHorizontalNavigationProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether to allow users to move bands using keyboard shortcuts. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowAdvancedVerticalNavigation")]
		public bool AllowAdvancedVerticalNavigation {
			get { return GetValue<bool>(TableView.AllowAdvancedVerticalNavigationProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowAdvancedVerticalNavigationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowAdvancedVerticalNavigation")]
		public System.Windows.Markup.MarkupExtension AllowAdvancedVerticalNavigation_Source {
			get { return GetSource_(TableView.AllowAdvancedVerticalNavigationProperty); }
			set { SetSource(TableView.AllowAdvancedVerticalNavigationProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether bands can be moved at run time. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandMoving")]
		public bool AllowBandMoving {
			get { return GetValue<bool>(TableView.AllowBandMovingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowBandMovingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandMoving")]
		public System.Windows.Markup.MarkupExtension AllowBandMoving_Source {
			get { return GetSource_(TableView.AllowBandMovingProperty); }
			set { SetSource(TableView.AllowBandMovingProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether more than one column row can be displayed for bands at runtime. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandMultiRow")]
		public bool AllowBandMultiRow {
			get { return GetValue<bool>(TableView.AllowBandMultiRowProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowBandMultiRowProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandMultiRow")]
		public System.Windows.Markup.MarkupExtension AllowBandMultiRow_Source {
			get { return GetSource_(TableView.AllowBandMultiRowProperty); }
			set { SetSource(TableView.AllowBandMultiRowProperty, value); }
		}
		/// <summary>
		/// Gets or sets if bands can be resized at runtime. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandResizing")]
		public bool AllowBandResizing {
			get { return GetValue<bool>(TableView.AllowBandResizingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowBandResizingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBandResizing")]
		public System.Windows.Markup.MarkupExtension AllowBandResizing_Source {
			get { return GetSource_(TableView.AllowBandResizingProperty); }
			set { SetSource(TableView.AllowBandResizingProperty, value); }
		}
		/// <summary>
		/// Gets whether the Best-Fit Features is enabled. This is a dependency property.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBestFit")]
		public bool AllowBestFit {
			get { return GetValue<bool>(TableView.AllowBestFitProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowBestFitProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "AllowBestFit")]
		public System.Windows.Markup.MarkupExtension AllowBestFit_Source {
			get { return GetSource_(TableView.AllowBestFitProperty); }
			set { SetSource(TableView.AllowBestFitProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the GridControl.ItemsSource is updated after any changes within the TableView.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowCascadeUpdate")]
		public bool AllowCascadeUpdate {
			get { return GetValue<bool>(TableView.AllowCascadeUpdateProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowCascadeUpdateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowCascadeUpdate")]
		public System.Windows.Markup.MarkupExtension AllowCascadeUpdate_Source {
			get { return GetSource_(TableView.AllowCascadeUpdateProperty); }
			set { SetSource(TableView.AllowCascadeUpdateProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether adjacent cells displaying the same value should be merged. This is a dependency property.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "AllowCellMerge")]
		public bool AllowCellMerge {
			get { return GetValue<bool>(TableView.AllowCellMergeProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowCellMergeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "AllowCellMerge")]
		public System.Windows.Markup.MarkupExtension AllowCellMerge_Source {
			get { return GetSource_(TableView.AllowCellMergeProperty); }
			set { SetSource(TableView.AllowCellMergeProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether bands can be repositioned in different positions (as a child of a different band), if AllowBandMoving is false. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowChangeBandParent")]
		public bool AllowChangeBandParent {
			get { return GetValue<bool>(TableView.AllowChangeBandParentProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowChangeBandParentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowChangeBandParent")]
		public System.Windows.Markup.MarkupExtension AllowChangeBandParent_Source {
			get { return GetSource_(TableView.AllowChangeBandParentProperty); }
			set { SetSource(TableView.AllowChangeBandParentProperty, value); }
		}
		/// <summary>
		/// Gets or sets if columns can be repositioned within different bands.  This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowChangeColumnParent")]
		public bool AllowChangeColumnParent {
			get { return GetValue<bool>(TableView.AllowChangeColumnParentProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowChangeColumnParentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "AllowChangeColumnParent")]
		public System.Windows.Markup.MarkupExtension AllowChangeColumnParent_Source {
			get { return GetSource_(TableView.AllowChangeColumnParentProperty); }
			set { SetSource(TableView.AllowChangeColumnParentProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether Conditional Formatting can be managed via service GUI. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowConditionalFormattingManager")]
		public bool AllowConditionalFormattingManager {
			get { return GetValue<bool>(TableView.AllowConditionalFormattingManagerProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowConditionalFormattingManagerProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowConditionalFormattingManager")]
		public System.Windows.Markup.MarkupExtension AllowConditionalFormattingManager_Source {
			get { return GetSource_(TableView.AllowConditionalFormattingManagerProperty); }
			set { SetSource(TableView.AllowConditionalFormattingManagerProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether conditions can be defined at runtime via the popup menu that appears when you right-click a cell in a column that has DataColumnBase.AllowConditionalFormattingMenu enabled. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowConditionalFormattingMenu")]
		public bool AllowConditionalFormattingMenu {
			get { return GetValue<bool>(TableView.AllowConditionalFormattingMenuProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowConditionalFormattingMenuProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowConditionalFormattingMenu")]
		public System.Windows.Markup.MarkupExtension AllowConditionalFormattingMenu_Source {
			get { return GetSource_(TableView.AllowConditionalFormattingMenuProperty); }
			set { SetSource(TableView.AllowConditionalFormattingMenuProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the 'Show Format Conditions' command will appear in the conditional formatting menus. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowDataUpdateFormatConditionMenu")]
		public bool AllowDataUpdateFormatConditionMenu {
			get { return GetValue<bool>(TableView.AllowDataUpdateFormatConditionMenuProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowDataUpdateFormatConditionMenuProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AllowDataUpdateFormatConditionMenu")]
		public System.Windows.Markup.MarkupExtension AllowDataUpdateFormatConditionMenu_Source {
			get { return GetSource_(TableView.AllowDataUpdateFormatConditionMenuProperty); }
			set { SetSource(TableView.AllowDataUpdateFormatConditionMenuProperty, value); }
		}
		/// <summary>
		/// Gets or sets if columns can be fixed at the run-time, using column header context menu. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowFixedColumnMenu")]
		public bool AllowFixedColumnMenu {
			get { return GetValue<bool>(TableView.AllowFixedColumnMenuProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowFixedColumnMenuProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowFixedColumnMenu")]
		public System.Windows.Markup.MarkupExtension AllowFixedColumnMenu_Source {
			get { return GetSource_(TableView.AllowFixedColumnMenuProperty); }
			set { SetSource(TableView.AllowFixedColumnMenuProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether group rows can be scrolled independently of other rows. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowFixedGroups")]
		public DevExpress.Utils.DefaultBoolean AllowFixedGroups {
			// DefaultBoolean is tri-state, so a value other than True or False is valid here. Do
			// not replace the type with bool, because that would drop the third state.
			get { return GetValue<DevExpress.Utils.DefaultBoolean>(TableView.AllowFixedGroupsProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowFixedGroupsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowFixedGroups")]
		public System.Windows.Markup.MarkupExtension AllowFixedGroups_Source {
			get { return GetSource_(TableView.AllowFixedGroupsProperty); }
			set { SetSource(TableView.AllowFixedGroupsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether Group Summaries are updated after changes within a TableView. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowGroupSummaryCascadeUpdate")]
		public bool AllowGroupSummaryCascadeUpdate {
			get { return GetValue<bool>(TableView.AllowGroupSummaryCascadeUpdateProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowGroupSummaryCascadeUpdateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowGroupSummaryCascadeUpdate")]
		public System.Windows.Markup.MarkupExtension AllowGroupSummaryCascadeUpdate_Source {
			get { return GetSource_(TableView.AllowGroupSummaryCascadeUpdateProperty); }
			set { SetSource(TableView.AllowGroupSummaryCascadeUpdateProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether columns using the VirtualizingHorizontalScrolling mode should be virtualized when the off-screen columns are scrolled. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowHorizontalScrollingVirtualization")]
		public bool AllowHorizontalScrollingVirtualization {
			get { return GetValue<bool>(TableView.AllowHorizontalScrollingVirtualizationProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowHorizontalScrollingVirtualizationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowHorizontalScrollingVirtualization")]
		public System.Windows.Markup.MarkupExtension AllowHorizontalScrollingVirtualization_Source {
			get { return GetSource_(TableView.AllowHorizontalScrollingVirtualizationProperty); }
			set { SetSource(TableView.AllowHorizontalScrollingVirtualizationProperty, value); }
		}
		/// <summary>
		/// Getsvalue indicating whether the master-detail relationship feature is enabled. This is a dependency property.
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "AllowMasterDetail")]
		public bool AllowMasterDetail {
			get { return GetValue<bool>(TableView.AllowMasterDetailProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowMasterDetailProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "AllowMasterDetail")]
		public System.Windows.Markup.MarkupExtension AllowMasterDetail_Source {
			get { return GetSource_(TableView.AllowMasterDetailProperty); }
			set { SetSource(TableView.AllowMasterDetailProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether rows can be groupped partially. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPartialGrouping")]
		public bool AllowPartialGrouping {
			get { return GetValue<bool>(TableView.AllowPartialGroupingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowPartialGroupingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPartialGrouping")]
		public System.Windows.Markup.MarkupExtension AllowPartialGrouping_Source {
			get { return GetSource_(TableView.AllowPartialGroupingProperty); }
			set { SetSource(TableView.AllowPartialGroupingProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether pixel-by-pixel or row-by-row scrolling is performed. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPerPixelScrolling")]
		public bool AllowPerPixelScrolling {
			get { return GetValue<bool>(TableView.AllowPerPixelScrollingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowPerPixelScrollingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPerPixelScrolling")]
		public System.Windows.Markup.MarkupExtension AllowPerPixelScrolling_Source {
			get { return GetSource_(TableView.AllowPerPixelScrollingProperty); }
			set { SetSource(TableView.AllowPerPixelScrollingProperty, value); }
		}
		/// <summary>
		/// Allows you to print an image instead of text within column headers, that is finger-drawn in runtime (Using a "Draw Header Picture" option from the header's context menu). This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintColumnHeaderImage")]
		public bool AllowPrintColumnHeaderImage {
			get { return GetValue<bool>(TableView.AllowPrintColumnHeaderImageProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowPrintColumnHeaderImageProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintColumnHeaderImage")]
		public System.Windows.Markup.MarkupExtension AllowPrintColumnHeaderImage_Source {
			get { return GetSource_(TableView.AllowPrintColumnHeaderImageProperty); }
			set { SetSource(TableView.AllowPrintColumnHeaderImageProperty, value); }
		}
		/// <summary>
		/// Gets or sets if the given row's details should be printed regardless of their ExpandState. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintDetails")]
		public DevExpress.Utils.DefaultBoolean AllowPrintDetails {
			// Tri-state DefaultBoolean, like AllowFixedGroups. The same rule holds for
			// AllowPrintEmptyDetails, PrintAllDetails and ShowDetailButtons.
			get { return GetValue<DevExpress.Utils.DefaultBoolean>(TableView.AllowPrintDetailsProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowPrintDetailsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintDetails")]
		public System.Windows.Markup.MarkupExtension AllowPrintDetails_Source {
			get { return GetSource_(TableView.AllowPrintDetailsProperty); }
			set { SetSource(TableView.AllowPrintDetailsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the details of masters without children rows should be printed. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintEmptyDetails")]
		public DevExpress.Utils.DefaultBoolean AllowPrintEmptyDetails {
			get { return GetValue<DevExpress.Utils.DefaultBoolean>(TableView.AllowPrintEmptyDetailsProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowPrintEmptyDetailsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "AllowPrintEmptyDetails")]
		public System.Windows.Markup.MarkupExtension AllowPrintEmptyDetails_Source {
			get { return GetSource_(TableView.AllowPrintEmptyDetailsProperty); }
			set { SetSource(TableView.AllowPrintEmptyDetailsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the user can resize columns. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowResizing")]
		public bool AllowResizing {
			get { return GetValue<bool>(TableView.AllowResizingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowResizingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowResizing")]
		public System.Windows.Markup.MarkupExtension AllowResizing_Source {
			get { return GetSource_(TableView.AllowResizingProperty); }
			set { SetSource(TableView.AllowResizingProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether data rows can be fixed at runtime by using the row indicator context menu. This is a dependency property.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "AllowRowFixing")]
		public RowFixingPosition AllowRowFixing {
			get { return GetValue<RowFixingPosition>(TableView.AllowRowFixingProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowRowFixingProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "AllowRowFixing")]
		public System.Windows.Markup.MarkupExtension AllowRowFixing_Source {
			get { return GetSource_(TableView.AllowRowFixingProperty); }
			set { SetSource(TableView.AllowRowFixingProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether to animate the change of focused cells. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowScrollAnimation")]
		public bool AllowScrollAnimation {
			get { return GetValue<bool>(TableView.AllowScrollAnimationProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowScrollAnimationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "AllowScrollAnimation")]
		public System.Windows.Markup.MarkupExtension AllowScrollAnimation_Source {
			get { return GetSource_(TableView.AllowScrollAnimationProperty); }
			set { SetSource(TableView.AllowScrollAnimationProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether fixed headers are scrolled with other rows when scrolling grid rows using the mouse wheel. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowScrollHeaders")]
		public bool AllowScrollHeaders {
			get { return GetValue<bool>(TableView.AllowScrollHeadersProperty, typeof(TableView)); }
			set { SetValue(TableView.AllowScrollHeadersProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AllowScrollHeaders")]
		public System.Windows.Markup.MarkupExtension AllowScrollHeaders_Source {
			get { return GetSource_(TableView.AllowScrollHeadersProperty); }
			set { SetSource(TableView.AllowScrollHeadersProperty, value); }
		}
		/// <summary>
		/// Gets or sets the brush used to fill the background of every even data row. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AlternateRowBackground")]
		public System.Windows.Media.Brush AlternateRowBackground {
			get { return GetValue<System.Windows.Media.Brush>(TableView.AlternateRowBackgroundProperty, typeof(TableView)); }
			set { SetValue(TableView.AlternateRowBackgroundProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AlternateRowBackground")]
		public System.Windows.Markup.MarkupExtension AlternateRowBackground_Source {
			get { return GetSource_(TableView.AlternateRowBackgroundProperty); }
			set { SetSource(TableView.AlternateRowBackgroundProperty, value); }
		}
		/// <summary>
		/// Gets or sets the number used to alternate AlternateRowBackground and EvenRowBackground backgrounds. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AlternationCount")]
		public int AlternationCount {
			// Plain int with no range check in this wrapper. Whatever is set is passed straight to
			// the TableView property, which alone decides what a zero or negative count does.
			get { return GetValue<int>(TableView.AlternationCountProperty, typeof(TableView)); }
			set { SetValue(TableView.AlternationCountProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AlternationCount")]
		public System.Windows.Markup.MarkupExtension AlternationCount_Source {
			get { return GetSource_(TableView.AlternationCountProperty); }
			set { SetSource(TableView.AlternationCountProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether to show a smooth visual transition between the previous and actual conditional formatting rules. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AnimateConditionalFormattingTransition")]
		public bool AnimateConditionalFormattingTransition {
			get { return GetValue<bool>(TableView.AnimateConditionalFormattingTransitionProperty, typeof(TableView)); }
			set { SetValue(TableView.AnimateConditionalFormattingTransitionProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "AnimateConditionalFormattingTransition")]
		public System.Windows.Markup.MarkupExtension AnimateConditionalFormattingTransition_Source {
			get { return GetSource_(TableView.AnimateConditionalFormattingTransitionProperty); }
			set { SetSource(TableView.AnimateConditionalFormattingTransitionProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the autofilter cells. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AutoFilterRowCellStyle")]
		public System.Windows.Style AutoFilterRowCellStyle {
			get { return GetValue<System.Windows.Style>(TableView.AutoFilterRowCellStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.AutoFilterRowCellStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "AutoFilterRowCellStyle")]
		public System.Windows.Markup.MarkupExtension AutoFilterRowCellStyle_Source {
			get { return GetSource_(TableView.AutoFilterRowCellStyleProperty); }
			set { SetSource(TableView.AutoFilterRowCellStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether focused cells can be moved to adjacent rows when scrolling beyond the first or last visible rows. This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AutoMoveRowFocus")]
		public bool AutoMoveRowFocus {
			get { return GetValue<bool>(TableView.AutoMoveRowFocusProperty, typeof(TableView)); }
			set { SetValue(TableView.AutoMoveRowFocusProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AutoMoveRowFocus")]
		public System.Windows.Markup.MarkupExtension AutoMoveRowFocus_Source {
			get { return GetSource_(TableView.AutoMoveRowFocusProperty); }
			set { SetSource(TableView.AutoMoveRowFocusProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the view should automatically calculate the widths of the columns so that they fit entirely into the view.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AutoWidth")]
		public bool AutoWidth {
			get { return GetValue<bool>(TableView.AutoWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.AutoWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "AutoWidth")]
		public System.Windows.Markup.MarkupExtension AutoWidth_Source {
			get { return GetSource_(TableView.AutoWidthProperty); }
			set { SetSource(TableView.AutoWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets the band header template. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderTemplate")]
		public System.Windows.DataTemplate BandHeaderTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.BandHeaderTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.BandHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderTemplate")]
		public System.Windows.Markup.MarkupExtension BandHeaderTemplate_Source {
			get { return GetSource_(TableView.BandHeaderTemplateProperty); }
			set { SetSource(TableView.BandHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template selector that dynamically chooses a band header template. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector BandHeaderTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.BandHeaderTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.BandHeaderTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderTemplateSelector")]
		public System.Windows.Markup.MarkupExtension BandHeaderTemplateSelector_Source {
			get { return GetSource_(TableView.BandHeaderTemplateSelectorProperty); }
			set { SetSource(TableView.BandHeaderTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets the band header tooltip template. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderToolTipTemplate")]
		public System.Windows.DataTemplate BandHeaderToolTipTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.BandHeaderToolTipTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.BandHeaderToolTipTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "BandHeaderToolTipTemplate")]
		public System.Windows.Markup.MarkupExtension BandHeaderToolTipTemplate_Source {
			get { return GetSource_(TableView.BandHeaderToolTipTemplateProperty); }
			set { SetSource(TableView.BandHeaderToolTipTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets which data region is to be analyzed by best-fit calculations. This is a dependency property.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitArea")]
		public BestFitArea BestFitArea {
			get { return GetValue<BestFitArea>(TableView.BestFitAreaProperty, typeof(TableView)); }
			set { SetValue(TableView.BestFitAreaProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitArea")]
		public System.Windows.Markup.MarkupExtension BestFitArea_Source {
			get { return GetSource_(TableView.BestFitAreaProperty); }
			set { SetSource(TableView.BestFitAreaProperty, value); }
		}
		/// <summary>
		/// Gets or sets the maximum number of rows analyzed by best-fit calculations. This is a dependency property.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitMaxRowCount")]
		public int BestFitMaxRowCount {
			// No bound is applied here. A row count of zero or less reaches the TableView property
			// unchanged.
			get { return GetValue<int>(TableView.BestFitMaxRowCountProperty, typeof(TableView)); }
			set { SetValue(TableView.BestFitMaxRowCountProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitMaxRowCount")]
		public System.Windows.Markup.MarkupExtension BestFitMaxRowCount_Source {
			get { return GetSource_(TableView.BestFitMaxRowCountProperty); }
			set { SetSource(TableView.BestFitMaxRowCountProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the 'Best Fit' feature is applied to all visible or only preloaded rows only. This is a dependency property.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitMode")]
		public DevExpress.Xpf.Core.BestFitMode BestFitMode {
			get { return GetValue<DevExpress.Xpf.Core.BestFitMode>(TableView.BestFitModeProperty, typeof(TableView)); }
			set { SetValue(TableView.BestFitModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "BestFitMode")]
		public System.Windows.Markup.MarkupExtension BestFitMode_Source {
			get { return GetSource_(TableView.BestFitModeProperty); }
			set { SetSource(TableView.BestFitModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the CheckBox selector column header template. This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "CheckBoxSelectorColumnHeaderTemplate")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Windows.DataTemplate CheckBoxSelectorColumnHeaderTemplate {
			// Hidden from the designer and IntelliSense. Its _Source twin carries the same
			// attributes so the pair stays hidden together.
			get { return GetValue<System.Windows.DataTemplate>(TableView.CheckBoxSelectorColumnHeaderTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.CheckBoxSelectorColumnHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "CheckBoxSelectorColumnHeaderTemplate")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Windows.Markup.MarkupExtension CheckBoxSelectorColumnHeaderTemplate_Source {
			get { return GetSource_(TableView.CheckBoxSelectorColumnHeaderTemplateProperty); }
			set { SetSource(TableView.CheckBoxSelectorColumnHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets CheckBox selector column width. This is a dependency property.
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "CheckBoxSelectorColumnWidth")]
		public double CheckBoxSelectorColumnWidth {
			// Widths and indents in this class are doubles forwarded without validation. Negative
			// or NaN values are left to the TableView property to accept or reject.
			get { return GetValue<double>(TableView.CheckBoxSelectorColumnWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.CheckBoxSelectorColumnWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "CheckBoxSelectorColumnWidth")]
		public System.Windows.Markup.MarkupExtension CheckBoxSelectorColumnWidth_Source {
			get { return GetSource_(TableView.CheckBoxSelectorColumnWidthProperty); }
			set { SetSource(TableView.CheckBoxSelectorColumnWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template applied to the CompactModeColumnBandChooser view. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ColumnBandChooserTemplate")]
		public System.Windows.Controls.ControlTemplate ColumnBandChooserTemplate {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(TableView.ColumnBandChooserTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.ColumnBandChooserTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ColumnBandChooserTemplate")]
		public System.Windows.Markup.MarkupExtension ColumnBandChooserTemplate_Source {
			get { return GetSource_(TableView.ColumnBandChooserTemplateProperty); }
			set { SetSource(TableView.ColumnBandChooserTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets how bands are sorted in the Column Chooser.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "ColumnChooserBandsSortOrderComparer")]
		public IComparer<BandBase> ColumnChooserBandsSortOrderComparer {
			// Hidden from the property grid because a comparer cannot be edited there. Set it from
			// code or through the _Source markup extension instead.
			get { return GetValue<IComparer<BandBase>>(TableView.ColumnChooserBandsSortOrderComparerProperty, typeof(TableView)); }
			set { SetValue(TableView.ColumnChooserBandsSortOrderComparerProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "ColumnChooserBandsSortOrderComparer")]
		public System.Windows.Markup.MarkupExtension ColumnChooserBandsSortOrderComparer_Source {
			get { return GetSource_(TableView.ColumnChooserBandsSortOrderComparerProperty); }
			set { SetSource(TableView.ColumnChooserBandsSortOrderComparerProperty, value); }
		}
		/// <summary>
		/// Gets or sets the visibility of user interface elements representing compact mode filter elements. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactFilterElementShowMode")]
		public CompactFilterElementShowMode CompactFilterElementShowMode {
			get { return GetValue<CompactFilterElementShowMode>(TableView.CompactFilterElementShowModeProperty, typeof(TableView)); }
			set { SetValue(TableView.CompactFilterElementShowModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactFilterElementShowMode")]
		public System.Windows.Markup.MarkupExtension CompactFilterElementShowMode_Source {
			get { return GetSource_(TableView.CompactFilterElementShowModeProperty); }
			set { SetSource(TableView.CompactFilterElementShowModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets a collection of compace mode filter items. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactModeFilterItemsSource")]
		public System.Collections.IEnumerable CompactModeFilterItemsSource {
			get { return GetValue<System.Collections.IEnumerable>(TableView.CompactModeFilterItemsSourceProperty, typeof(TableView)); }
			set { SetValue(TableView.CompactModeFilterItemsSourceProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactModeFilterItemsSource")]
		public System.Windows.Markup.MarkupExtension CompactModeFilterItemsSource_Source {
			get { return GetSource_(TableView.CompactModeFilterItemsSourceProperty); }
			set { SetSource(TableView.CompactModeFilterItemsSourceProperty, value); }
		}
		/// <summary>
		/// Gets or sets the visibility of user interface elements representing compact mode filter elements and sort header. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactPanelShowMode")]
		public CompactPanelShowMode CompactPanelShowMode {
			get { return GetValue<CompactPanelShowMode>(TableView.CompactPanelShowModeProperty, typeof(TableView)); }
			set { SetValue(TableView.CompactPanelShowModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactPanelShowMode")]
		public System.Windows.Markup.MarkupExtension CompactPanelShowMode_Source {
			get { return GetSource_(TableView.CompactPanelShowModeProperty); }
			set { SetSource(TableView.CompactPanelShowModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the visibility of user interface elements representing compact mode sort items. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactSortElementShowMode")]
		public CompactSortElementShowMode CompactSortElementShowMode {
			get { return GetValue<CompactSortElementShowMode>(TableView.CompactSortElementShowModeProperty, typeof(TableView)); }
			set { SetValue(TableView.CompactSortElementShowModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "CompactSortElementShowMode")]
		public System.Windows.Markup.MarkupExtension CompactSortElementShowMode_Source {
			get { return GetSource_(TableView.CompactSortElementShowModeProperty); }
			set { SetSource(TableView.CompactSortElementShowModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets conditional formatting manager service template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ConditionalFormattingManagerServiceTemplate")]
		public System.Windows.DataTemplate ConditionalFormattingManagerServiceTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.ConditionalFormattingManagerServiceTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.ConditionalFormattingManagerServiceTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ConditionalFormattingManagerServiceTemplate")]
		public System.Windows.Markup.MarkupExtension ConditionalFormattingManagerServiceTemplate_Source {
			get { return GetSource_(TableView.ConditionalFormattingManagerServiceTemplateProperty); }
			set { SetSource(TableView.ConditionalFormattingManagerServiceTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the duration of the visual transition for Conditional Formatting rules.  This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "ConditionalFormattingTransitionDuration")]
		public System.Windows.Duration ConditionalFormattingTransitionDuration {
			// Typed as System.Windows.Duration, so Automatic and Forever can be set as well as a
			// time span. The DataUpdateAnimation durations below share this type.
			get { return GetValue<System.Windows.Duration>(TableView.ConditionalFormattingTransitionDurationProperty, typeof(TableView)); }
			set { SetValue(TableView.ConditionalFormattingTransitionDurationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "ConditionalFormattingTransitionDuration")]
		public System.Windows.Markup.MarkupExtension ConditionalFormattingTransitionDuration_Source {
			get { return GetSource_(TableView.ConditionalFormattingTransitionDurationProperty); }
			set { SetSource(TableView.ConditionalFormattingTransitionDurationProperty, value); }
		}
		/// <summary>
		/// Gets or sets a template that should be applied to the compact data rows. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowCompactTemplate")]
		public System.Windows.DataTemplate DataRowCompactTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.DataRowCompactTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.DataRowCompactTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowCompactTemplate")]
		public System.Windows.Markup.MarkupExtension DataRowCompactTemplate_Source {
			get { return GetSource_(TableView.DataRowCompactTemplateProperty); }
			set { SetSource(TableView.DataRowCompactTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template applied to every data row. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowTemplate")]
		public System.Windows.DataTemplate DataRowTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.DataRowTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.DataRowTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowTemplate")]
		public System.Windows.Markup.MarkupExtension DataRowTemplate_Source {
			get { return GetSource_(TableView.DataRowTemplateProperty); }
			set { SetSource(TableView.DataRowTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template selector that dynamically chooses a data row template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector DataRowTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.DataRowTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.DataRowTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "DataRowTemplateSelector")]
		public System.Windows.Markup.MarkupExtension DataRowTemplateSelector_Source {
			get { return GetSource_(TableView.DataRowTemplateSelectorProperty); }
			set { SetSource(TableView.DataRowTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets duration of the fade-out animation applied when the DataControlBase.ItemsSource collection is populated with an already updated items.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationHideDuration")]
		public System.Windows.Duration DataUpdateAnimationHideDuration {
			get { return GetValue<System.Windows.Duration>(TableView.DataUpdateAnimationHideDurationProperty, typeof(TableView)); }
			set { SetValue(TableView.DataUpdateAnimationHideDurationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationHideDuration")]
		public System.Windows.Markup.MarkupExtension DataUpdateAnimationHideDuration_Source {
			get { return GetSource_(TableView.DataUpdateAnimationHideDurationProperty); }
			set { SetSource(TableView.DataUpdateAnimationHideDurationProperty, value); }
		}
		/// <summary>
		/// Gets or sets how long the updated state is held during a data update animation.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationHoldDuration")]
		public System.Windows.Duration DataUpdateAnimationHoldDuration {
			get { return GetValue<System.Windows.Duration>(TableView.DataUpdateAnimationHoldDurationProperty, typeof(TableView)); }
			set { SetValue(TableView.DataUpdateAnimationHoldDurationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationHoldDuration")]
		public System.Windows.Markup.MarkupExtension DataUpdateAnimationHoldDuration_Source {
			get { return GetSource_(TableView.DataUpdateAnimationHoldDurationProperty); }
			set { SetSource(TableView.DataUpdateAnimationHoldDurationProperty, value); }
		}
		/// <summary>
		/// Gets or sets how long the icon set is displayed, during an update animation.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationShowDuration")]
		public System.Windows.Duration DataUpdateAnimationShowDuration {
			get { return GetValue<System.Windows.Duration>(TableView.DataUpdateAnimationShowDurationProperty, typeof(TableView)); }
			set { SetValue(TableView.DataUpdateAnimationShowDurationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "DataUpdateAnimationShowDuration")]
		public System.Windows.Markup.MarkupExtension DataUpdateAnimationShowDuration_Source {
			get { return GetSource_(TableView.DataUpdateAnimationShowDurationProperty); }
			set { SetSource(TableView.DataUpdateAnimationShowDurationProperty, value); }
		}
		/// <summary>
		/// Gets the template of data rows that is applied when the DataRowTemplate and DataRowTemplateSelector properties are not set.
		/// </summary>
		[Category("Appearance ")]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "DefaultDataRowTemplate")]
		public System.Windows.DataTemplate DefaultDataRowTemplate {
			// Browsable(false) keeps it out of the designer. It is still settable, and a value set
			// here reaches the target like any other member.
			get { return GetValue<System.Windows.DataTemplate>(TableView.DefaultDataRowTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.DefaultDataRowTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "DefaultDataRowTemplate")]
		public System.Windows.Markup.MarkupExtension DefaultDataRowTemplate_Source {
			get { return GetSource_(TableView.DefaultDataRowTemplateProperty); }
			set { SetSource(TableView.DefaultDataRowTemplateProperty, value); }
		}
		/// <summary>
		/// Specifies the size of margins around the created detail.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "DetailMargin")]
		public System.Windows.Thickness DetailMargin {
			// Hidden from both the designer and IntelliSense, yet still a working setter for the
			// TableView property.
			get { return GetValue<System.Windows.Thickness>(TableView.DetailMarginProperty, typeof(TableView)); }
			set { SetValue(TableView.DetailMarginProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "DetailMargin")]
		public System.Windows.Markup.MarkupExtension DetailMargin_Source {
			get { return GetSource_(TableView.DetailMarginProperty); }
			set { SetSource(TableView.DetailMarginProperty, value); }
		}
		/// <summary>
		/// Gets or sets the number of columns in the edit form. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormColumnCount")]
		public int EditFormColumnCount {
			// No bound is applied here. The column count is forwarded as given to the TableView
			// property.
			get { return GetValue<int>(TableView.EditFormColumnCountProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormColumnCountProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormColumnCount")]
		public System.Windows.Markup.MarkupExtension EditFormColumnCount_Source {
			get { return GetSource_(TableView.EditFormColumnCountProperty); }
			set { SetSource(TableView.EditFormColumnCountProperty, value); }
		}
		/// <summary>
		/// Gets or sets edit form dialog service template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormDialogServiceTemplate")]
		public System.Windows.DataTemplate EditFormDialogServiceTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.EditFormDialogServiceTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormDialogServiceTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormDialogServiceTemplate")]
		public System.Windows.Markup.MarkupExtension EditFormDialogServiceTemplate_Source {
			get { return GetSource_(TableView.EditFormDialogServiceTemplateProperty); }
			set { SetSource(TableView.EditFormDialogServiceTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether to show message when data is changed in edit form panel or in edit form window. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormPostConfirmation")]
		public PostConfirmationMode EditFormPostConfirmation {
			get { return GetValue<PostConfirmationMode>(TableView.EditFormPostConfirmationProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormPostConfirmationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormPostConfirmation")]
		public System.Windows.Markup.MarkupExtension EditFormPostConfirmation_Source {
			get { return GetSource_(TableView.EditFormPostConfirmationProperty); }
			set { SetSource(TableView.EditFormPostConfirmationProperty, value); }
		}
		/// <summary>
		/// Gets or sets ways to post changes in EditForm. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormPostMode")]
		public EditFormPostMode EditFormPostMode {
			get { return GetValue<EditFormPostMode>(TableView.EditFormPostModeProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormPostModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormPostMode")]
		public System.Windows.Markup.MarkupExtension EditFormPostMode_Source {
			get { return GetSource_(TableView.EditFormPostModeProperty); }
			set { SetSource(TableView.EditFormPostModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the edit form show mode. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormShowMode")]
		public EditFormShowMode EditFormShowMode {
			get { return GetValue<EditFormShowMode>(TableView.EditFormShowModeProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormShowModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormShowMode")]
		public System.Windows.Markup.MarkupExtension EditFormShowMode_Source {
			get { return GetSource_(TableView.EditFormShowModeProperty); }
			set { SetSource(TableView.EditFormShowModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the Edit Form template.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormTemplate")]
		public System.Windows.DataTemplate EditFormTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.EditFormTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.EditFormTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EditFormTemplate")]
		public System.Windows.Markup.MarkupExtension EditFormTemplate_Source {
			get { return GetSource_(TableView.EditFormTemplateProperty); }
			set { SetSource(TableView.EditFormTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the brush used to fill the background of every even row.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EvenRowBackground")]
		public System.Windows.Media.Brush EvenRowBackground {
			get { return GetValue<System.Windows.Media.Brush>(TableView.EvenRowBackgroundProperty, typeof(TableView)); }
			set { SetValue(TableView.EvenRowBackgroundProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "EvenRowBackground")]
		public System.Windows.Markup.MarkupExtension EvenRowBackground_Source {
			get { return GetSource_(TableView.EvenRowBackgroundProperty); }
			set { SetSource(TableView.EvenRowBackgroundProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of the column containing a detail expand button. This is a dependency property.
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "ExpandDetailButtonWidth")]
		public double ExpandDetailButtonWidth {
			get { return GetValue<double>(TableView.ExpandDetailButtonWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.ExpandDetailButtonWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "ExpandDetailButtonWidth")]
		public System.Windows.Markup.MarkupExtension ExpandDetailButtonWidth_Source {
			get { return GetSource_(TableView.ExpandDetailButtonWidthProperty); }
			set { SetSource(TableView.ExpandDetailButtonWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets if columns are displayed over the area under scrollbar. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ExtendScrollBarToFixedColumns")]
		public bool ExtendScrollBarToFixedColumns {
			get { return GetValue<bool>(TableView.ExtendScrollBarToFixedColumnsProperty, typeof(TableView)); }
			set { SetValue(TableView.ExtendScrollBarToFixedColumnsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ExtendScrollBarToFixedColumns")]
		public System.Windows.Markup.MarkupExtension ExtendScrollBarToFixedColumns_Source {
			get { return GetSource_(TableView.ExtendScrollBarToFixedColumnsProperty); }
			set { SetSource(TableView.ExtendScrollBarToFixedColumnsProperty, value); }
		}
		/// <summary>
		/// Gets the collection of rows locked at the bottom of the grid.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedBottomRows")]
		public System.Collections.IList FixedBottomRows {
			// The wrapper stores whatever list is assigned and makes no copy here. Later changes
			// to that list object are visible through the same reference.
			get { return GetValue<System.Collections.IList>(TableView.FixedBottomRowsProperty, typeof(TableView)); }
			set { SetValue(TableView.FixedBottomRowsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedBottomRows")]
		public System.Windows.Markup.MarkupExtension FixedBottomRows_Source {
			get { return GetSource_(TableView.FixedBottomRowsProperty); }
			set { SetSource(TableView.FixedBottomRowsProperty, value); }
		}
		/// <summary>
		/// Gets or sets the height used to display row(s) fixed at the top or bottom side of a grid. Does not take effect, if the height is set to  Double.NaN. This is a dependency property.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedLineHeight")]
		public double FixedLineHeight {
			// The summary states that a height of Double.NaN has no effect, so NaN is a meaningful
			// setting here and not a missing value.
			get { return GetValue<double>(TableView.FixedLineHeightProperty, typeof(TableView)); }
			set { SetValue(TableView.FixedLineHeightProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedLineHeight")]
		public System.Windows.Markup.MarkupExtension FixedLineHeight_Source {
			get { return GetSource_(TableView.FixedLineHeightProperty); }
			set { SetSource(TableView.FixedLineHeightProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of the line separating fixed columns from the other ones. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FixedLineWidth")]
		public double FixedLineWidth {
			get { return GetValue<double>(TableView.FixedLineWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.FixedLineWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FixedLineWidth")]
		public System.Windows.Markup.MarkupExtension FixedLineWidth_Source {
			get { return GetSource_(TableView.FixedLineWidthProperty); }
			set { SetSource(TableView.FixedLineWidthProperty, value); }
		}
		/// <summary>
		/// Gets the collection of rows locked at the top of the grid.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedTopRows")]
		public System.Collections.IList FixedTopRows {
			// Same as FixedBottomRows: the assigned list reference is passed through unchanged.
			get { return GetValue<System.Collections.IList>(TableView.FixedTopRowsProperty, typeof(TableView)); }
			set { SetValue(TableView.FixedTopRowsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixedTopRows")]
		public System.Windows.Markup.MarkupExtension FixedTopRows_Source {
			get { return GetSource_(TableView.FixedTopRowsProperty); }
			set { SetSource(TableView.FixedTopRowsProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of a row fixing button. This is a dependency property.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixRowButtonWidth")]
		public double FixRowButtonWidth {
			get { return GetValue<double>(TableView.FixRowButtonWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.FixRowButtonWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "FixRowButtonWidth")]
		public System.Windows.Markup.MarkupExtension FixRowButtonWidth_Source {
			get { return GetSource_(TableView.FixRowButtonWidthProperty); }
			set { SetSource(TableView.FixRowButtonWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template that creates the view for the focused row indicator. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FocusedRowBorderTemplate")]
		public System.Windows.Controls.ControlTemplate FocusedRowBorderTemplate {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(TableView.FocusedRowBorderTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.FocusedRowBorderTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FocusedRowBorderTemplate")]
		public System.Windows.Markup.MarkupExtension FocusedRowBorderTemplate_Source {
			get { return GetSource_(TableView.FocusedRowBorderTemplateProperty); }
			set { SetSource(TableView.FocusedRowBorderTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets format condition dialog service template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionDialogServiceTemplate")]
		public System.Windows.DataTemplate FormatConditionDialogServiceTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.FormatConditionDialogServiceTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.FormatConditionDialogServiceTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionDialogServiceTemplate")]
		public System.Windows.Markup.MarkupExtension FormatConditionDialogServiceTemplate_Source {
			get { return GetSource_(TableView.FormatConditionDialogServiceTemplateProperty); }
			set { SetSource(TableView.FormatConditionDialogServiceTemplateProperty, value); }
		}
		/// <summary>
		/// Gets the Format Condition template of a cell.  This is a dependency property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionGeneratorTemplate")]
		public System.Windows.DataTemplate FormatConditionGeneratorTemplate {
			// No Category attribute, so in a property grid this member falls outside the named
			// groups. The same applies to the scrollbar visibility members and
			// FormatConditionsSource.
			get { return GetValue<System.Windows.DataTemplate>(TableView.FormatConditionGeneratorTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.FormatConditionGeneratorTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionGeneratorTemplate")]
		public System.Windows.Markup.MarkupExtension FormatConditionGeneratorTemplate_Source {
			get { return GetSource_(TableView.FormatConditionGeneratorTemplateProperty); }
			set { SetSource(TableView.FormatConditionGeneratorTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the different DataTemplates to use at run-time depending on the condition associated with the cell.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionGeneratorTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector FormatConditionGeneratorTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.FormatConditionGeneratorTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.FormatConditionGeneratorTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionGeneratorTemplateSelector")]
		public System.Windows.Markup.MarkupExtension FormatConditionGeneratorTemplateSelector_Source {
			get { return GetSource_(TableView.FormatConditionGeneratorTemplateSelectorProperty); }
			set { SetSource(TableView.FormatConditionGeneratorTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets the collection of objects to process when the Conditional Formatting Manager is opened.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionsSource")]
		public System.Collections.IEnumerable FormatConditionsSource {
			get { return GetValue<System.Collections.IEnumerable>(TableView.FormatConditionsSourceProperty, typeof(TableView)); }
			set { SetValue(TableView.FormatConditionsSourceProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "FormatConditionsSource")]
		public System.Windows.Markup.MarkupExtension FormatConditionsSource_Source {
			get { return GetSource_(TableView.FormatConditionsSourceProperty); }
			set { SetSource(TableView.FormatConditionsSourceProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the group column footer content. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupBandSummaryContentStyle")]
		public System.Windows.Style GroupBandSummaryContentStyle {
			get { return GetValue<System.Windows.Style>(TableView.GroupBandSummaryContentStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupBandSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupBandSummaryContentStyle")]
		public System.Windows.Markup.MarkupExtension GroupBandSummaryContentStyle_Source {
			get { return GetSource_(TableView.GroupBandSummaryContentStyleProperty); }
			set { SetSource(TableView.GroupBandSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the group column footer element style.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnFooterElementStyle")]
		public Style GroupColumnFooterElementStyle {
			// Declared with the short Style name through the System.Windows using. It is the same
			// type as the fully qualified System.Windows.Style used elsewhere.
			get { return GetValue<Style>(TableView.GroupColumnFooterElementStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupColumnFooterElementStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnFooterElementStyle")]
		public System.Windows.Markup.MarkupExtension GroupColumnFooterElementStyle_Source {
			get { return GetSource_(TableView.GroupColumnFooterElementStyleProperty); }
			set { SetSource(TableView.GroupColumnFooterElementStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the group column footer content. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnSummaryContentStyle")]
		public Style GroupColumnSummaryContentStyle {
			get { return GetValue<Style>(TableView.GroupColumnSummaryContentStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupColumnSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnSummaryContentStyle")]
		public System.Windows.Markup.MarkupExtension GroupColumnSummaryContentStyle_Source {
			get { return GetSource_(TableView.GroupColumnSummaryContentStyleProperty); }
			set { SetSource(TableView.GroupColumnSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets a group column  footer summary display format. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnSummaryItemTemplate")]
		public System.Windows.DataTemplate GroupColumnSummaryItemTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.GroupColumnSummaryItemTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupColumnSummaryItemTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupColumnSummaryItemTemplate")]
		public System.Windows.Markup.MarkupExtension GroupColumnSummaryItemTemplate_Source {
			get { return GetSource_(TableView.GroupColumnSummaryItemTemplateProperty); }
			set { SetSource(TableView.GroupColumnSummaryItemTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the group footer rows. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowStyle")]
		public System.Windows.Style GroupFooterRowStyle {
			get { return GetValue<System.Windows.Style>(TableView.GroupFooterRowStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterRowStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowStyle")]
		public System.Windows.Markup.MarkupExtension GroupFooterRowStyle_Source {
			get { return GetSource_(TableView.GroupFooterRowStyleProperty); }
			set { SetSource(TableView.GroupFooterRowStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template applied to all group footer rows.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowTemplate")]
		public System.Windows.DataTemplate GroupFooterRowTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.GroupFooterRowTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterRowTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowTemplate")]
		public System.Windows.Markup.MarkupExtension GroupFooterRowTemplate_Source {
			get { return GetSource_(TableView.GroupFooterRowTemplateProperty); }
			set { SetSource(TableView.GroupFooterRowTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template selector that dynamically chooses a group footer row template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector GroupFooterRowTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.GroupFooterRowTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterRowTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterRowTemplateSelector")]
		public System.Windows.Markup.MarkupExtension GroupFooterRowTemplateSelector_Source {
			get { return GetSource_(TableView.GroupFooterRowTemplateSelectorProperty); }
			set { SetSource(TableView.GroupFooterRowTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the group footer items content. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryContentStyle")]
		public System.Windows.Style GroupFooterSummaryContentStyle {
			get { return GetValue<System.Windows.Style>(TableView.GroupFooterSummaryContentStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryContentStyle")]
		public System.Windows.Markup.MarkupExtension GroupFooterSummaryContentStyle_Source {
			get { return GetSource_(TableView.GroupFooterSummaryContentStyleProperty); }
			set { SetSource(TableView.GroupFooterSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets a group footer summary display format. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryItemTemplate")]
		public System.Windows.DataTemplate GroupFooterSummaryItemTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.GroupFooterSummaryItemTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterSummaryItemTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryItemTemplate")]
		public System.Windows.Markup.MarkupExtension GroupFooterSummaryItemTemplate_Source {
			get { return GetSource_(TableView.GroupFooterSummaryItemTemplateProperty); }
			set { SetSource(TableView.GroupFooterSummaryItemTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template selector that dynamically chooses a summary item template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryItemTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector GroupFooterSummaryItemTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.GroupFooterSummaryItemTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupFooterSummaryItemTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "GroupFooterSummaryItemTemplateSelector")]
		public System.Windows.Markup.MarkupExtension GroupFooterSummaryItemTemplateSelector_Source {
			get { return GetSource_(TableView.GroupFooterSummaryItemTemplateSelectorProperty); }
			set { SetSource(TableView.GroupFooterSummaryItemTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether group summaries are displayed, within group footers or within group rows.  This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "GroupSummaryDisplayMode")]
		public GroupSummaryDisplayMode GroupSummaryDisplayMode {
			get { return GetValue<GroupSummaryDisplayMode>(TableView.GroupSummaryDisplayModeProperty, typeof(TableView)); }
			set { SetValue(TableView.GroupSummaryDisplayModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "GroupSummaryDisplayMode")]
		public System.Windows.Markup.MarkupExtension GroupSummaryDisplayMode_Source {
			get { return GetSource_(TableView.GroupSummaryDisplayModeProperty); }
			set { SetSource(TableView.GroupSummaryDisplayModeProperty, value); }
		}
		/// <summary>
		/// Specifies the Min Height of the Column Header Panel. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "HeaderPanelMinHeight")]
		public double HeaderPanelMinHeight {
			get { return GetValue<double>(TableView.HeaderPanelMinHeightProperty, typeof(TableView)); }
			set { SetValue(TableView.HeaderPanelMinHeightProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "HeaderPanelMinHeight")]
		public System.Windows.Markup.MarkupExtension HeaderPanelMinHeight_Source {
			get { return GetSource_(TableView.HeaderPanelMinHeightProperty); }
			set { SetSource(TableView.HeaderPanelMinHeightProperty, value); }
		}
		/// <summary>
		/// Gets or sets when the horizontal scrollbar is visible.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "HorizontalScrollbarVisibility")]
		public System.Windows.Controls.ScrollBarVisibility HorizontalScrollbarVisibility {
			get { return GetValue<System.Windows.Controls.ScrollBarVisibility>(TableView.HorizontalScrollbarVisibilityProperty, typeof(TableView)); }
			set { SetValue(TableView.HorizontalScrollbarVisibilityProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "HorizontalScrollbarVisibility")]
		public System.Windows.Markup.MarkupExtension HorizontalScrollbarVisibility_Source {
			get { return GetSource_(TableView.HorizontalScrollbarVisibilityProperty); }
			set { SetSource(TableView.HorizontalScrollbarVisibilityProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of the row indicator area. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "IndicatorWidth")]
		public double IndicatorWidth {
			get { return GetValue<double>(TableView.IndicatorWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.IndicatorWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "IndicatorWidth")]
		public System.Windows.Markup.MarkupExtension IndicatorWidth_Source {
			get { return GetSource_(TableView.IndicatorWidthProperty); }
			set { SetSource(TableView.IndicatorWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of an empty area on the left side of the data rows. This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "LeftDataAreaIndent")]
		public double LeftDataAreaIndent {
			// The four indent properties are hidden from the designer but otherwise behave like
			// the visible ones.
			get { return GetValue<double>(TableView.LeftDataAreaIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.LeftDataAreaIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "LeftDataAreaIndent")]
		public System.Windows.Markup.MarkupExtension LeftDataAreaIndent_Source {
			get { return GetSource_(TableView.LeftDataAreaIndentProperty); }
			set { SetSource(TableView.LeftDataAreaIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of an empty area on the left side of the group row panel.  This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "LeftGroupAreaIndent")]
		public double LeftGroupAreaIndent {
			get { return GetValue<double>(TableView.LeftGroupAreaIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.LeftGroupAreaIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "LeftGroupAreaIndent")]
		public System.Windows.Markup.MarkupExtension LeftGroupAreaIndent_Source {
			get { return GetSource_(TableView.LeftGroupAreaIndentProperty); }
			set { SetSource(TableView.LeftGroupAreaIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets a mode that determines whether and when selected cells/rows should be unselected. This is a dependency property.
		/// </summary>
		[Obsolete("Use the DataControlBase.SelectionMode property instead", false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "MultiSelectMode")]
		public TableViewSelectMode MultiSelectMode {
			// Obsolete but kept, and hidden from designers and IntelliSense, so existing markup
			// that sets it still compiles. Its _Source twin repeats the same four attributes, so
			// change both together.
			get { return GetValue<TableViewSelectMode>(TableView.MultiSelectModeProperty, typeof(TableView)); }
			set { SetValue(TableView.MultiSelectModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Obsolete("Use the DataControlBase.SelectionMode property instead", false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "MultiSelectMode")]
		public System.Windows.Markup.MarkupExtension MultiSelectMode_Source {
			// Must carry the same Obsolete, Browsable and EditorBrowsable attributes as
			// MultiSelectMode so the pair stays consistent.
			get { return GetSource_(TableView.MultiSelectModeProperty); }
			set { SetSource(TableView.MultiSelectModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to the new item row cells.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "NewItemRowCellStyle")]
		public System.Windows.Style NewItemRowCellStyle {
			get { return GetValue<System.Windows.Style>(TableView.NewItemRowCellStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.NewItemRowCellStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "NewItemRowCellStyle")]
		public System.Windows.Markup.MarkupExtension NewItemRowCellStyle_Source {
			get { return GetSource_(TableView.NewItemRowCellStyleProperty); }
			set { SetSource(TableView.NewItemRowCellStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the new item row is displayed at the top or at the bottom of the rows. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "NewItemRowPosition")]
		public NewItemRowPosition NewItemRowPosition {
			get { return GetValue<NewItemRowPosition>(TableView.NewItemRowPositionProperty, typeof(TableView)); }
			set { SetValue(TableView.NewItemRowPositionProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "NewItemRowPosition")]
		public System.Windows.Markup.MarkupExtension NewItemRowPosition_Source {
			get { return GetSource_(TableView.NewItemRowPositionProperty); }
			set { SetSource(TableView.NewItemRowPositionProperty, value); }
		}
		/// <summary>
		/// Gets or sets the method of adding pasting values. This is a dependency property.
		/// </summary>
		[Category("Options Copy")]
		[DXTypedStyleDescription(typeof(TableView), "PasteMode")]
		public DevExpress.Export.PasteMode PasteMode {
			get { return GetValue<DevExpress.Export.PasteMode>(TableView.PasteModeProperty, typeof(TableView)); }
			set { SetValue(TableView.PasteModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Copy")]
		[DXTypedStyleDescription(typeof(TableView), "PasteMode")]
		public System.Windows.Markup.MarkupExtension PasteMode_Source {
			get { return GetSource_(TableView.PasteModeProperty); }
			set { SetSource(TableView.PasteModeProperty, value); }
		}
		/// <summary>
		/// Gets a collection of predefined color scale FormatInfo objects represented in the Conditional Formatting GUI.  This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedColorScaleFormats")]
		public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedColorScaleFormats {
			get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(TableView.PredefinedColorScaleFormatsProperty, typeof(TableView)); }
			set { SetValue(TableView.PredefinedColorScaleFormatsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedColorScaleFormats")]
		public System.Windows.Markup.MarkupExtension PredefinedColorScaleFormats_Source {
			get { return GetSource_(TableView.PredefinedColorScaleFormatsProperty); }
			set { SetSource(TableView.PredefinedColorScaleFormatsProperty, value); }
		}
		/// <summary>
		/// Gets a collection of predefined data-bar FormatInfo objects represented in the Conditional Formatting GUI.  This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedDataBarFormats")]
		public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedDataBarFormats {
			get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(TableView.PredefinedDataBarFormatsProperty, typeof(TableView)); }
			set { SetValue(TableView.PredefinedDataBarFormatsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedDataBarFormats")]
		public System.Windows.Markup.MarkupExtension PredefinedDataBarFormats_Source {
			get { return GetSource_(TableView.PredefinedDataBarFormatsProperty); }
			set { SetSource(TableView.PredefinedDataBarFormatsProperty, value); }
		}
		/// <summary>
		/// Gets a collection of all predefined FormatInfo objects represented in the Conditional Formatting GUI. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedFormats")]
		public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedFormats {
			get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(TableView.PredefinedFormatsProperty, typeof(TableView)); }
			set { SetValue(TableView.PredefinedFormatsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedFormats")]
		public System.Windows.Markup.MarkupExtension PredefinedFormats_Source {
			get { return GetSource_(TableView.PredefinedFormatsProperty); }
			set { SetSource(TableView.PredefinedFormatsProperty, value); }
		}
		/// <summary>
		/// Gets a collection of predefined icon set FormatInfo objects represented in the Conditional Formatting GUI.  This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedIconSetFormats")]
		public DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection PredefinedIconSetFormats {
			get { return GetValue<DevExpress.Xpf.Core.ConditionalFormatting.FormatInfoCollection>(TableView.PredefinedIconSetFormatsProperty, typeof(TableView)); }
			set { SetValue(TableView.PredefinedIconSetFormatsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "PredefinedIconSetFormats")]
		public System.Windows.Markup.MarkupExtension PredefinedIconSetFormats_Source {
			get { return GetSource_(TableView.PredefinedIconSetFormatsProperty); }
			set { SetSource(TableView.PredefinedIconSetFormatsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the details of a grid are printed irrespectively of their ExpandState.  This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintAllDetails")]
		public DevExpress.Utils.DefaultBoolean PrintAllDetails {
			get { return GetValue<DevExpress.Utils.DefaultBoolean>(TableView.PrintAllDetailsProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintAllDetailsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintAllDetails")]
		public System.Windows.Markup.MarkupExtension PrintAllDetails_Source {
			get { return GetSource_(TableView.PrintAllDetailsProperty); }
			set { SetSource(TableView.PrintAllDetailsProperty, value); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether a columns' widths are automatically adjusted when it is printed to fill the whole page area horizontally. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintAutoWidth")]
		public bool PrintAutoWidth {
			get { return GetValue<bool>(TableView.PrintAutoWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintAutoWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintAutoWidth")]
		public System.Windows.Markup.MarkupExtension PrintAutoWidth_Source {
			get { return GetSource_(TableView.PrintAutoWidthProperty); }
			set { SetSource(TableView.PrintAutoWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether band headers are displayed when a grid is printed. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintBandHeaders")]
		public bool PrintBandHeaders {
			get { return GetValue<bool>(TableView.PrintBandHeadersProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintBandHeadersProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintBandHeaders")]
		public System.Windows.Markup.MarkupExtension PrintBandHeaders_Source {
			get { return GetSource_(TableView.PrintBandHeadersProperty); }
			set { SetSource(TableView.PrintBandHeadersProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to band headers when they are printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintBandHeaderStyle")]
		public System.Windows.Style PrintBandHeaderStyle {
			get { return GetValue<System.Windows.Style>(TableView.PrintBandHeaderStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintBandHeaderStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintBandHeaderStyle")]
		public System.Windows.Markup.MarkupExtension PrintBandHeaderStyle_Source {
			get { return GetSource_(TableView.PrintBandHeaderStyleProperty); }
			set { SetSource(TableView.PrintBandHeaderStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether column headers are printed. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintColumnHeaders")]
		public bool PrintColumnHeaders {
			get { return GetValue<bool>(TableView.PrintColumnHeadersProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintColumnHeadersProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintColumnHeaders")]
		public System.Windows.Markup.MarkupExtension PrintColumnHeaders_Source {
			get { return GetSource_(TableView.PrintColumnHeadersProperty); }
			set { SetSource(TableView.PrintColumnHeadersProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to column headers when they are printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintColumnHeaderStyle")]
		public System.Windows.Style PrintColumnHeaderStyle {
			get { return GetValue<System.Windows.Style>(TableView.PrintColumnHeaderStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintColumnHeaderStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintColumnHeaderStyle")]
		public System.Windows.Markup.MarkupExtension PrintColumnHeaderStyle_Source {
			get { return GetSource_(TableView.PrintColumnHeaderStyleProperty); }
			set { SetSource(TableView.PrintColumnHeaderStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the value of the bottom indent to be used when a grid's detail is printed.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintDetailBottomIndent")]
		public double PrintDetailBottomIndent {
			get { return GetValue<double>(TableView.PrintDetailBottomIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintDetailBottomIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintDetailBottomIndent")]
		public System.Windows.Markup.MarkupExtension PrintDetailBottomIndent_Source {
			get { return GetSource_(TableView.PrintDetailBottomIndentProperty); }
			set { SetSource(TableView.PrintDetailBottomIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets the value of the top indent that should be used when a grid's detail is printed.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintDetailTopIndent")]
		public double PrintDetailTopIndent {
			get { return GetValue<double>(TableView.PrintDetailTopIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintDetailTopIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintDetailTopIndent")]
		public System.Windows.Markup.MarkupExtension PrintDetailTopIndent_Source {
			get { return GetSource_(TableView.PrintDetailTopIndentProperty); }
			set { SetSource(TableView.PrintDetailTopIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether group footers are printed. This is a dependency property.
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooters")]
		public bool PrintGroupFooters {
			get { return GetValue<bool>(TableView.PrintGroupFootersProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintGroupFootersProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooters")]
		public System.Windows.Markup.MarkupExtension PrintGroupFooters_Source {
			get { return GetSource_(TableView.PrintGroupFootersProperty); }
			set { SetSource(TableView.PrintGroupFootersProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to group footers, when they are printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooterStyle")]
		public System.Windows.Style PrintGroupFooterStyle {
			get { return GetValue<System.Windows.Style>(TableView.PrintGroupFooterStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintGroupFooterStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooterStyle")]
		public System.Windows.Markup.MarkupExtension PrintGroupFooterStyle_Source {
			get { return GetSource_(TableView.PrintGroupFooterStyleProperty); }
			set { SetSource(TableView.PrintGroupFooterStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template applied to all group footers when they are printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooterTemplate")]
		public System.Windows.DataTemplate PrintGroupFooterTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.PrintGroupFooterTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintGroupFooterTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupFooterTemplate")]
		public System.Windows.Markup.MarkupExtension PrintGroupFooterTemplate_Source {
			get { return GetSource_(TableView.PrintGroupFooterTemplateProperty); }
			set { SetSource(TableView.PrintGroupFooterTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether group summaries are displayed within group footers or group rows, when a grid is printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupSummaryDisplayMode")]
		public GroupSummaryDisplayMode PrintGroupSummaryDisplayMode {
			get { return GetValue<GroupSummaryDisplayMode>(TableView.PrintGroupSummaryDisplayModeProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintGroupSummaryDisplayModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintGroupSummaryDisplayMode")]
		public System.Windows.Markup.MarkupExtension PrintGroupSummaryDisplayMode_Source {
			get { return GetSource_(TableView.PrintGroupSummaryDisplayModeProperty); }
			set { SetSource(TableView.PrintGroupSummaryDisplayModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template applied to all rows when they are printed. This is a dependency property.
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintRowTemplate")]
		public System.Windows.DataTemplate PrintRowTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.PrintRowTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.PrintRowTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(TableView), "PrintRowTemplate")]
		public System.Windows.Markup.MarkupExtension PrintRowTemplate_Source {
			get { return GetSource_(TableView.PrintRowTemplateProperty); }
			set { SetSource(TableView.PrintRowTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether row selection changes, if you click outside a CheckBox column  and selectors. This is a dependency property.
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "RetainSelectionOnClickOutsideCheckBoxSelector")]
		public bool RetainSelectionOnClickOutsideCheckBoxSelector {
			get { return GetValue<bool>(TableView.RetainSelectionOnClickOutsideCheckBoxSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.RetainSelectionOnClickOutsideCheckBoxSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "RetainSelectionOnClickOutsideCheckBoxSelector")]
		public System.Windows.Markup.MarkupExtension RetainSelectionOnClickOutsideCheckBoxSelector_Source {
			get { return GetSource_(TableView.RetainSelectionOnClickOutsideCheckBoxSelectorProperty); }
			set { SetSource(TableView.RetainSelectionOnClickOutsideCheckBoxSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of an empty area on the right side of the row data area.  This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "RightDataAreaIndent")]
		public double RightDataAreaIndent {
			get { return GetValue<double>(TableView.RightDataAreaIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.RightDataAreaIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "RightDataAreaIndent")]
		public System.Windows.Markup.MarkupExtension RightDataAreaIndent_Source {
			get { return GetSource_(TableView.RightDataAreaIndentProperty); }
			set { SetSource(TableView.RightDataAreaIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width of an empty area on the right side of the group row panel. This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "RightGroupAreaIndent")]
		public double RightGroupAreaIndent {
			get { return GetValue<double>(TableView.RightGroupAreaIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.RightGroupAreaIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "RightGroupAreaIndent")]
		public System.Windows.Markup.MarkupExtension RightGroupAreaIndent_Source {
			get { return GetSource_(TableView.RightGroupAreaIndentProperty); }
			set { SetSource(TableView.RightGroupAreaIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets the rowPresenter decoration template. This dependency template provides the decoration to the focused grid row.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDecorationTemplate")]
		public System.Windows.Controls.ControlTemplate RowDecorationTemplate {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(TableView.RowDecorationTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.RowDecorationTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDecorationTemplate")]
		public System.Windows.Markup.MarkupExtension RowDecorationTemplate_Source {
			get { return GetSource_(TableView.RowDecorationTemplateProperty); }
			set { SetSource(TableView.RowDecorationTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets a template used to create a detail section displayed when an expandable row gets expanded.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsTemplate")]
		public System.Windows.DataTemplate RowDetailsTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.RowDetailsTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.RowDetailsTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsTemplate")]
		public System.Windows.Markup.MarkupExtension RowDetailsTemplate_Source {
			get { return GetSource_(TableView.RowDetailsTemplateProperty); }
			set { SetSource(TableView.RowDetailsTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the template selector that dynamically chooses a detail template. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector RowDetailsTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(TableView.RowDetailsTemplateSelectorProperty, typeof(TableView)); }
			set { SetValue(TableView.RowDetailsTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsTemplateSelector")]
		public System.Windows.Markup.MarkupExtension RowDetailsTemplateSelector_Source {
			get { return GetSource_(TableView.RowDetailsTemplateSelectorProperty); }
			set { SetSource(TableView.RowDetailsTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether details are displayed for all or only FocusedRowHandle rows. This is a dependency property.
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsVisibilityMode")]
		public RowDetailsVisibilityMode RowDetailsVisibilityMode {
			get { return GetValue<RowDetailsVisibilityMode>(TableView.RowDetailsVisibilityModeProperty, typeof(TableView)); }
			set { SetValue(TableView.RowDetailsVisibilityModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "RowDetailsVisibilityMode")]
		public System.Windows.Markup.MarkupExtension RowDetailsVisibilityMode_Source {
			get { return GetSource_(TableView.RowDetailsVisibilityModeProperty); }
			set { SetSource(TableView.RowDetailsVisibilityModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets the indicator templates used to display different content for grid rows. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowIndicatorContentTemplate")]
		public System.Windows.DataTemplate RowIndicatorContentTemplate {
			get { return GetValue<System.Windows.DataTemplate>(TableView.RowIndicatorContentTemplateProperty, typeof(TableView)); }
			set { SetValue(TableView.RowIndicatorContentTemplateProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowIndicatorContentTemplate")]
		public System.Windows.Markup.MarkupExtension RowIndicatorContentTemplate_Source {
			get { return GetSource_(TableView.RowIndicatorContentTemplateProperty); }
			set { SetSource(TableView.RowIndicatorContentTemplateProperty, value); }
		}
		/// <summary>
		/// Gets or sets the minimum height of a data row. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowMinHeight")]
		public double RowMinHeight {
			get { return GetValue<double>(TableView.RowMinHeightProperty, typeof(TableView)); }
			set { SetValue(TableView.RowMinHeightProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowMinHeight")]
		public System.Windows.Markup.MarkupExtension RowMinHeight_Source {
			get { return GetSource_(TableView.RowMinHeightProperty); }
			set { SetSource(TableView.RowMinHeightProperty, value); }
		}
		/// <summary>
		/// Gets or sets the style applied to a data row. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowStyle")]
		public System.Windows.Style RowStyle {
			get { return GetValue<System.Windows.Style>(TableView.RowStyleProperty, typeof(TableView)); }
			set { SetValue(TableView.RowStyleProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "RowStyle")]
		public System.Windows.Markup.MarkupExtension RowStyle_Source {
			get { return GetSource_(TableView.RowStyleProperty); }
			set { SetSource(TableView.RowStyleProperty, value); }
		}
		/// <summary>
		/// Gets or sets the duration of the scrolling animation. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollAnimationDuration")]
		public double ScrollAnimationDuration {
			// Typed as a double, not a Duration, unlike the conditional formatting durations. The
			// value is forwarded unchanged.
			get { return GetValue<double>(TableView.ScrollAnimationDurationProperty, typeof(TableView)); }
			set { SetValue(TableView.ScrollAnimationDurationProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollAnimationDuration")]
		public System.Windows.Markup.MarkupExtension ScrollAnimationDuration_Source {
			get { return GetSource_(TableView.ScrollAnimationDurationProperty); }
			set { SetSource(TableView.ScrollAnimationDurationProperty, value); }
		}
		/// <summary>
		/// Gets or sets how the scrolling animation should perform. If ScrollAnimationMode is set to Linear, the SmoothScroll is used to show count of rows to be scrolled.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollAnimationMode")]
		public ScrollAnimationMode ScrollAnimationMode {
			get { return GetValue<ScrollAnimationMode>(TableView.ScrollAnimationModeProperty, typeof(TableView)); }
			set { SetValue(TableView.ScrollAnimationModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollAnimationMode")]
		public System.Windows.Markup.MarkupExtension ScrollAnimationMode_Source {
			get { return GetSource_(TableView.ScrollAnimationModeProperty); }
			set { SetSource(TableView.ScrollAnimationModeProperty, value); }
		}
		/// <summary>
		/// Gets or sets when the vertical scroll bar is annotated. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollBarAnnotationMode")]
		public System.Nullable<ScrollBarAnnotationMode> ScrollBarAnnotationMode {
			// The property type is nullable, so null is a legal third state distinct from every
			// ScrollBarAnnotationMode value. Callers must not read it as a plain enum.
			get { return GetValue<System.Nullable<ScrollBarAnnotationMode>>(TableView.ScrollBarAnnotationModeProperty, typeof(TableView)); }
			set { SetValue(TableView.ScrollBarAnnotationModeProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollBarAnnotationMode")]
		public System.Windows.Markup.MarkupExtension ScrollBarAnnotationMode_Source {
			get { return GetSource_(TableView.ScrollBarAnnotationModeProperty); }
			set { SetSource(TableView.ScrollBarAnnotationModeProperty, value); }
		}
		/// <summary>
		/// Gets the collection of annotations displayed within the vertical scrollbar.  This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollBarAnnotationsAppearance")]
		public ScrollBarAnnotationsAppearance ScrollBarAnnotationsAppearance {
			get { return GetValue<ScrollBarAnnotationsAppearance>(TableView.ScrollBarAnnotationsAppearanceProperty, typeof(TableView)); }
			set { SetValue(TableView.ScrollBarAnnotationsAppearanceProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ScrollBarAnnotationsAppearance")]
		public System.Windows.Markup.MarkupExtension ScrollBarAnnotationsAppearance_Source {
			get { return GetSource_(TableView.ScrollBarAnnotationsAppearanceProperty); }
			set { SetSource(TableView.ScrollBarAnnotationsAppearanceProperty, value); }
		}
		/// <summary>
		/// Gets whether the auto filter row should be displayed. This is a dependency property.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(TableView), "ShowAutoFilterRow")]
		public bool ShowAutoFilterRow {
			get { return GetValue<bool>(TableView.ShowAutoFilterRowProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowAutoFilterRowProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(TableView), "ShowAutoFilterRow")]
		public System.Windows.Markup.MarkupExtension ShowAutoFilterRow_Source {
			get { return GetSource_(TableView.ShowAutoFilterRowProperty); }
			set { SetSource(TableView.ShowAutoFilterRowProperty, value); }
		}
		/// <summary>
		/// Gets or sets if only bands or columns are displayed inside the Grid Column Chooser form. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "ShowBandsInCustomizationForm")]
		public bool ShowBandsInCustomizationForm {
			get { return GetValue<bool>(TableView.ShowBandsInCustomizationFormProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowBandsInCustomizationFormProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "ShowBandsInCustomizationForm")]
		public System.Windows.Markup.MarkupExtension ShowBandsInCustomizationForm_Source {
			get { return GetSource_(TableView.ShowBandsInCustomizationFormProperty); }
			set { SetSource(TableView.ShowBandsInCustomizationFormProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the Bands panel is displayed at the top of the grid control. This is a dependency property.
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "ShowBandsPanel")]
		public bool ShowBandsPanel {
			get { return GetValue<bool>(TableView.ShowBandsPanelProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowBandsPanelProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Bands")]
		[DXTypedStyleDescription(typeof(TableView), "ShowBandsPanel")]
		public System.Windows.Markup.MarkupExtension ShowBandsPanel_Source {
			get { return GetSource_(TableView.ShowBandsPanelProperty); }
			set { SetSource(TableView.ShowBandsPanelProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the CheckBox selector column is shown.  This is a dependency property.
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCheckBoxSelectorColumn")]
		public bool ShowCheckBoxSelectorColumn {
			get { return GetValue<bool>(TableView.ShowCheckBoxSelectorColumnProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowCheckBoxSelectorColumnProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCheckBoxSelectorColumn")]
		public System.Windows.Markup.MarkupExtension ShowCheckBoxSelectorColumn_Source {
			get { return GetSource_(TableView.ShowCheckBoxSelectorColumnProperty); }
			set { SetSource(TableView.ShowCheckBoxSelectorColumnProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the CheckBox selectors are shown in group rows. This is a dependency property.
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCheckBoxSelectorInGroupRow")]
		public bool ShowCheckBoxSelectorInGroupRow {
			get { return GetValue<bool>(TableView.ShowCheckBoxSelectorInGroupRowProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowCheckBoxSelectorInGroupRowProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCheckBoxSelectorInGroupRow")]
		public System.Windows.Markup.MarkupExtension ShowCheckBoxSelectorInGroupRow_Source {
			get { return GetSource_(TableView.ShowCheckBoxSelectorInGroupRowProperty); }
			set { SetSource(TableView.ShowCheckBoxSelectorInGroupRowProperty, value); }
		}
		/// <summary>
		/// Gets whether the first cell of the auto filter row should display a text representation of all filter criteria.
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCriteriaInAutoFilterRow")]
		public bool ShowCriteriaInAutoFilterRow {
			get { return GetValue<bool>(TableView.ShowCriteriaInAutoFilterRowProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowCriteriaInAutoFilterRowProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Filter")]
		[DXTypedStyleDescription(typeof(TableView), "ShowCriteriaInAutoFilterRow")]
		public System.Windows.Markup.MarkupExtension ShowCriteriaInAutoFilterRow_Source {
			get { return GetSource_(TableView.ShowCriteriaInAutoFilterRowProperty); }
			set { SetSource(TableView.ShowCriteriaInAutoFilterRowProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether to display a data navigator. This is a dependency property.
		/// </summary>
		[Category("View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowDataNavigator")]
		public bool ShowDataNavigator {
			get { return GetValue<bool>(TableView.ShowDataNavigatorProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowDataNavigatorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowDataNavigator")]
		public System.Windows.Markup.MarkupExtension ShowDataNavigator_Source {
			get { return GetSource_(TableView.ShowDataNavigatorProperty); }
			set { SetSource(TableView.ShowDataNavigatorProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the expand buttons are displayed in a dedicated column. This is a dependency property.
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "ShowDetailButtons")]
		public DevExpress.Utils.DefaultBoolean ShowDetailButtons {
			get { return GetValue<DevExpress.Utils.DefaultBoolean>(TableView.ShowDetailButtonsProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowDetailButtonsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Master-Detail")]
		[DXTypedStyleDescription(typeof(TableView), "ShowDetailButtons")]
		public System.Windows.Markup.MarkupExtension ShowDetailButtons_Source {
			get { return GetSource_(TableView.ShowDetailButtonsProperty); }
			set { SetSource(TableView.ShowDetailButtonsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the edit form window (or panel) is opened when the user double-clicks a grid. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnDoubleClick")]
		public bool ShowEditFormOnDoubleClick {
			get { return GetValue<bool>(TableView.ShowEditFormOnDoubleClickProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowEditFormOnDoubleClickProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnDoubleClick")]
		public System.Windows.Markup.MarkupExtension ShowEditFormOnDoubleClick_Source {
			get { return GetSource_(TableView.ShowEditFormOnDoubleClickProperty); }
			set { SetSource(TableView.ShowEditFormOnDoubleClickProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the edit form window (or panel)  is opened when a user presses the ENTER key.This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnEnterKey")]
		public bool ShowEditFormOnEnterKey {
			get { return GetValue<bool>(TableView.ShowEditFormOnEnterKeyProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowEditFormOnEnterKeyProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnEnterKey")]
		public System.Windows.Markup.MarkupExtension ShowEditFormOnEnterKey_Source {
			get { return GetSource_(TableView.ShowEditFormOnEnterKeyProperty); }
			set { SetSource(TableView.ShowEditFormOnEnterKeyProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the edit form window (or panel) is opened when a user presses the F2 key.This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnF2Key")]
		public bool ShowEditFormOnF2Key {
			get { return GetValue<bool>(TableView.ShowEditFormOnF2KeyProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowEditFormOnF2KeyProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormOnF2Key")]
		public System.Windows.Markup.MarkupExtension ShowEditFormOnF2Key_Source {
			get { return GetSource_(TableView.ShowEditFormOnF2KeyProperty); }
			set { SetSource(TableView.ShowEditFormOnF2KeyProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether the update cancel buttons are displayed in the Edit Form. This is a dependency property.
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormUpdateCancelButtons")]
		public bool ShowEditFormUpdateCancelButtons {
			get { return GetValue<bool>(TableView.ShowEditFormUpdateCancelButtonsProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowEditFormUpdateCancelButtonsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Editing")]
		[DXTypedStyleDescription(typeof(TableView), "ShowEditFormUpdateCancelButtons")]
		public System.Windows.Markup.MarkupExtension ShowEditFormUpdateCancelButtons_Source {
			get { return GetSource_(TableView.ShowEditFormUpdateCancelButtonsProperty); }
			set { SetSource(TableView.ShowEditFormUpdateCancelButtonsProperty, value); }
		}
		/// <summary>
		/// Gets or sets a row fixing button's visibility mode. This is a dependency property.
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "ShowFixRowButton")]
		public ShowFixRowButton ShowFixRowButton {
			get { return GetValue<ShowFixRowButton>(TableView.ShowFixRowButtonProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowFixRowButtonProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Layout")]
		[DXTypedStyleDescription(typeof(TableView), "ShowFixRowButton")]
		public System.Windows.Markup.MarkupExtension ShowFixRowButton_Source {
			get { return GetSource_(TableView.ShowFixRowButtonProperty); }
			set { SetSource(TableView.ShowFixRowButtonProperty, value); }
		}
		/// <summary>
		/// Gets whether to display the Group Footers.This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ShowGroupFooters")]
		public bool ShowGroupFooters {
			get { return GetValue<bool>(TableView.ShowGroupFootersProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowGroupFootersProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "ShowGroupFooters")]
		public System.Windows.Markup.MarkupExtension ShowGroupFooters_Source {
			get { return GetSource_(TableView.ShowGroupFootersProperty); }
			set { SetSource(TableView.ShowGroupFootersProperty, value); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether group panels are shown for ungrouped details.  This is a dependency property.
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "ShowGroupPanelsForUngroupedDetails")]
		public bool ShowGroupPanelsForUngroupedDetails {
			get { return GetValue<bool>(TableView.ShowGroupPanelsForUngroupedDetailsProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowGroupPanelsForUngroupedDetailsProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "ShowGroupPanelsForUngroupedDetails")]
		public System.Windows.Markup.MarkupExtension ShowGroupPanelsForUngroupedDetails_Source {
			get { return GetSource_(TableView.ShowGroupPanelsForUngroupedDetailsProperty); }
			set { SetSource(TableView.ShowGroupPanelsForUngroupedDetailsProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether horizontal lines between rows are shown. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowHorizontalLines")]
		public bool ShowHorizontalLines {
			get { return GetValue<bool>(TableView.ShowHorizontalLinesProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowHorizontalLinesProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowHorizontalLines")]
		public System.Windows.Markup.MarkupExtension ShowHorizontalLines_Source {
			get { return GetSource_(TableView.ShowHorizontalLinesProperty); }
			set { SetSource(TableView.ShowHorizontalLinesProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether Row Indicators (a column that visualizes focused, editing and selected rows) are displayed. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowIndicator")]
		public bool ShowIndicator {
			get { return GetValue<bool>(TableView.ShowIndicatorProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowIndicatorProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowIndicator")]
		public System.Windows.Markup.MarkupExtension ShowIndicator_Source {
			get { return GetSource_(TableView.ShowIndicatorProperty); }
			set { SetSource(TableView.ShowIndicatorProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether vertical lines between columns are shown. This is a dependency property.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowVerticalLines")]
		public bool ShowVerticalLines {
			get { return GetValue<bool>(TableView.ShowVerticalLinesProperty, typeof(TableView)); }
			set { SetValue(TableView.ShowVerticalLinesProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "ShowVerticalLines")]
		public System.Windows.Markup.MarkupExtension ShowVerticalLines_Source {
			get { return GetSource_(TableView.ShowVerticalLinesProperty); }
			set { SetSource(TableView.ShowVerticalLinesProperty, value); }
		}
		/// <summary>
		/// Gets or sets the width in CompactMode elements will be organized in vertical column.  This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "SwitchToCompactModeWidth")]
		public double SwitchToCompactModeWidth {
			get { return GetValue<double>(TableView.SwitchToCompactModeWidthProperty, typeof(TableView)); }
			set { SetValue(TableView.SwitchToCompactModeWidthProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "SwitchToCompactModeWidth")]
		public System.Windows.Markup.MarkupExtension SwitchToCompactModeWidth_Source {
			get { return GetSource_(TableView.SwitchToCompactModeWidthProperty); }
			set { SetSource(TableView.SwitchToCompactModeWidthProperty, value); }
		}
		/// <summary>
		/// Gets or sets whether conditional formatting data bars are animated at the same speed, regardless of values contained within cells. This is a dependency property.
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "UseConstantDataBarAnimationSpeed")]
		public bool UseConstantDataBarAnimationSpeed {
			get { return GetValue<bool>(TableView.UseConstantDataBarAnimationSpeedProperty, typeof(TableView)); }
			set { SetValue(TableView.UseConstantDataBarAnimationSpeedProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Conditional Formatting")]
		[DXTypedStyleDescription(typeof(TableView), "UseConstantDataBarAnimationSpeed")]
		public System.Windows.Markup.MarkupExtension UseConstantDataBarAnimationSpeed_Source {
			get { return GetSource_(TableView.UseConstantDataBarAnimationSpeedProperty); }
			set { SetSource(TableView.UseConstantDataBarAnimationSpeedProperty, value); }
		}
		/// <summary>
		/// Specifies whether to apply already set  EvenRowBackground. This is a dependency property.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "UseEvenRowBackground")]
		public bool UseEvenRowBackground {
			get { return GetValue<bool>(TableView.UseEvenRowBackgroundProperty, typeof(TableView)); }
			set { SetValue(TableView.UseEvenRowBackgroundProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(TableView), "UseEvenRowBackground")]
		public System.Windows.Markup.MarkupExtension UseEvenRowBackground_Source {
			get { return GetSource_(TableView.UseEvenRowBackgroundProperty); }
			set { SetSource(TableView.UseEvenRowBackgroundProperty, value); }
		}
		/// <summary>
		/// Gets or sets if a positional indent is added to the left of a TableView under the FixedGroupViewInfo. This is a dependency property.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "UseGroupShadowIndent")]
		public bool UseGroupShadowIndent {
			get { return GetValue<bool>(TableView.UseGroupShadowIndentProperty, typeof(TableView)); }
			set { SetValue(TableView.UseGroupShadowIndentProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(TableView), "UseGroupShadowIndent")]
		public System.Windows.Markup.MarkupExtension UseGroupShadowIndent_Source {
			get { return GetSource_(TableView.UseGroupShadowIndentProperty); }
			set { SetSource(TableView.UseGroupShadowIndentProperty, value); }
		}
		/// <summary>
		/// Gets or sets if the Row Indicator area is used to select grid rows. This is a dependency property.
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "UseIndicatorForSelection")]
		public bool UseIndicatorForSelection {
			get { return GetValue<bool>(TableView.UseIndicatorForSelectionProperty, typeof(TableView)); }
			set { SetValue(TableView.UseIndicatorForSelectionProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options Selection")]
		[DXTypedStyleDescription(typeof(TableView), "UseIndicatorForSelection")]
		public System.Windows.Markup.MarkupExtension UseIndicatorForSelection_Source {
			get { return GetSource_(TableView.UseIndicatorForSelectionProperty); }
			set { SetSource(TableView.UseIndicatorForSelectionProperty, value); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether to create the Lightweight or Full template.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "UseLightweightTemplates")]
		public System.Nullable<UseLightweightTemplates> UseLightweightTemplates {
			// Nullable like ScrollBarAnnotationMode, so null is a legal value here and must be
			// handled apart from the UseLightweightTemplates enum values.
			get { return GetValue<System.Nullable<UseLightweightTemplates>>(TableView.UseLightweightTemplatesProperty, typeof(TableView)); }
			set { SetValue(TableView.UseLightweightTemplatesProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "UseLightweightTemplates")]
		public System.Windows.Markup.MarkupExtension UseLightweightTemplates_Source {
			get { return GetSource_(TableView.UseLightweightTemplatesProperty); }
			set { SetSource(TableView.UseLightweightTemplatesProperty, value); }
		}
		/// <summary>
		/// Gets or sets when the vertical scroll bar is visible.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "VerticalScrollbarVisibility")]
		public System.Windows.Controls.ScrollBarVisibility VerticalScrollbarVisibility {
			get { return GetValue<System.Windows.Controls.ScrollBarVisibility>(TableView.VerticalScrollbarVisibilityProperty, typeof(TableView)); }
			set { SetValue(TableView.VerticalScrollbarVisibilityProperty, value); }
		}
		/// <summary>
		/// For internal use. 
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "VerticalScrollbarVisibility")]
		public System.Windows.Markup.MarkupExtension VerticalScrollbarVisibility_Source {
			get { return GetSource_(TableView.VerticalScrollbarVisibilityProperty); }
			set { SetSource(TableView.VerticalScrollbarVisibilityProperty, value); }
		}
		/// <summary>
		/// This event occurs when a best-fit width is calculated for a column or band. This is a routed event.
		/// </summary>
		[Category("BestFit")]
		[DXTypedStyleDescription(typeof(TableView), "CustomBestFit")]
		public event CustomBestFitEventHandler CustomBestFit {
			// Handlers go through AddHandler and RemoveHandler with the TableView routed event
			// identifier rather than a backing delegate field. Removing a handler must pass the
			// same delegate instance that was added.
			add { AddHandler(TableView.CustomBestFitEvent, value); }
			remove { RemoveHandler(TableView.CustomBestFitEvent, value); }
		}
		/// <summary>
		/// Occurs when a custom scroll animation is performed. This is a routed event.
		/// </summary>
		[Category("Options View")]
		[DXTypedStyleDescription(typeof(TableView), "CustomScrollAnimation")]
		public event CustomScrollAnimationEventHandler CustomScrollAnimation {
			add { AddHandler(TableView.CustomScrollAnimationEvent, value); }
			remove { RemoveHandler(TableView.CustomScrollAnimationEvent, value); }
		}
		/// <summary>
		/// Occurs when a data control creates a new new item.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(TableView), "InitNewRow")]
		public event InitNewRowEventHandler InitNewRow {
			// The summary does not say routed, but the event is still attached through AddHandler
			// with the TableView routed event identifier like the rest.
			add { AddHandler(TableView.InitNewRowEvent, value); }
			remove { RemoveHandler(TableView.InitNewRowEvent, value); }
		}
		/// <summary>
		/// Occurs when the user double-clicks the mouse button within the grid rows. This is a routed event.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "RowDoubleClick")]
		public event RowDoubleClickEventHandler RowDoubleClick {
			add { AddHandler(TableView.RowDoubleClickEvent, value); }
			remove { RemoveHandler(TableView.RowDoubleClickEvent, value); }
		}
		/// <summary>
		/// This event occurs when the scrollbar annotations are being recreated.  This is a routed event.
		/// </summary>
		[DXTypedStyleDescription(typeof(TableView), "ScrollBarAnnotationsCreating")]
		public event ScrollBarAnnotationsCreatingEventHandler ScrollBarAnnotationsCreating {
			// No Category attribute, unlike the other events. Otherwise it is wired the same way,
			// through the routed event identifier.
			add { AddHandler(TableView.ScrollBarAnnotationsCreatingEvent, value); }
			remove { RemoveHandler(TableView.ScrollBarAnnotationsCreatingEvent, value); }
		}
		/// <summary>
		/// Occurs before a grid group footer is displayed. This is a routed event.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(TableView), "ShowingGroupFooter")]
		public event ShowingGroupFooterEventHandler ShowingGroupFooter {
			add { AddHandler(TableView.ShowingGroupFooterEvent, value); }
			remove { RemoveHandler(TableView.ShowingGroupFooterEvent, value); }
		}
		/// <summary>
		/// Initializes a new instance of the TableViewStyle class.
		/// </summary>
		public TableViewStyle() { }
	}
}
