/*
 * Exposes TreeListView's dependency properties and routed events as strongly typed members of a
 * style object, so a TreeListView style can be filled in with ordinary property and event syntax.
 * Each typed property reads through GetValue<T>, keyed by the matching TreeListView identifier and
 * the TreeListView owner type, and writes through SetValue with that identifier. Each typed
 * property is paired with a MarkupExtension-typed *_Source member that passes the same identifier
 * to GetSource_ and SetSource. Events forward subscriptions to AddHandler and RemoveHandler with
 * TreeListView's routed event identifiers. GetTargetType reports TreeListView, the same type that
 * owns every identifier used.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.Windows;
using DevExpress.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Export;
using System.ComponentModel;
using System.Windows.Media.Animation;
using DevExpress.Data;
using System.Windows.Markup;
namespace DevExpress.Xpf.Grid.TypedStyles {
	/// <summary>
	/// <para>Represents a style that can be applied to the <see cref="T:DevExpress.Xpf.Grid.TreeListView"/> control.</para>
	/// </summary>
	public class TreeListViewStyle : GridDataViewBaseStyle {
		/// <summary>
		/// Returns the control type - <see cref="T:DevExpress.Xpf.Grid.TreeListView"/>.
		/// </summary>
		protected override Type GetTargetType() {
			// The type returned here is the same one passed as owner to every GetValue call below,
			// and it declares every dependency property and routed event identifier the members
			// use. Keep all three in agreement: pointing the style at another control type while
			// still reading TreeListView identifiers would mix two controls' property sets.
			return typeof(TreeListView);
		}
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowAdvancedHorizontalNavigation"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "AllowAdvancedHorizontalNavigation")]
		public bool AllowAdvancedHorizontalNavigation { get { return GetValue<bool>(TreeListView.AllowAdvancedHorizontalNavigationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowAdvancedHorizontalNavigationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Companion to the bool property above. It uses the same
		/// AllowAdvancedHorizontalNavigationProperty identifier, but the value travels as a
		/// MarkupExtension through GetSource_ and SetSource rather than as a typed bool through
		/// GetValue and SetValue. A Binding or resource extension, which are MarkupExtensions in
		/// WPF, can therefore be given where a literal flag cannot be written. The attributes
		/// repeat the pair's category and description so both list together.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowAdvancedHorizontalNavigation")]
		[Category("Options Bands")]
		public MarkupExtension AllowAdvancedHorizontalNavigation_Source { get { return GetSource_(TreeListView.AllowAdvancedHorizontalNavigationProperty); } set { SetSource(TreeListView.AllowAdvancedHorizontalNavigationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowAdvancedVerticalNavigation"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowAdvancedVerticalNavigation")]
		[Category("Options Bands")]
		public bool AllowAdvancedVerticalNavigation { get { return GetValue<bool>(TreeListView.AllowAdvancedVerticalNavigationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowAdvancedVerticalNavigationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Vertical counterpart of the horizontal navigation pair just above. Both pairs carry the
		/// Options Bands category on the typed and the source member alike, so a change to one
		/// pair's attributes should be made to the other as well, or the designer will split them
		/// apart.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowAdvancedVerticalNavigation")]
		[Category("Options Bands")]
		public MarkupExtension AllowAdvancedVerticalNavigation_Source { get { return GetSource_(TreeListView.AllowAdvancedVerticalNavigationProperty); } set { SetSource(TreeListView.AllowAdvancedVerticalNavigationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowBandMoving"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "AllowBandMoving")]
		public bool AllowBandMoving { get { return GetValue<bool>(TreeListView.AllowBandMovingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowBandMovingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Holds a MarkupExtension for AllowBandMovingProperty, the same identifier the bool
		/// accessor uses. Unlike GetValue, GetSource_ takes no owner type argument, so the
		/// identifier alone selects the entry.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBandMoving")]
		[Category("Options Bands")]
		public MarkupExtension AllowBandMoving_Source { get { return GetSource_(TreeListView.AllowBandMovingProperty); } set { SetSource(TreeListView.AllowBandMovingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowBandMultiRow"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBandMultiRow")]
		[Category("Options Bands")]
		public bool AllowBandMultiRow { get { return GetValue<bool>(TreeListView.AllowBandMultiRowProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowBandMultiRowProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Markup-extension route for AllowBandMultiRowProperty. The attribute order differs from
		/// the typed member (description first, then category), but attribute order has no meaning
		/// in C#, so the metadata on the two members is equivalent.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBandMultiRow")]
		[Category("Options Bands")]
		public MarkupExtension AllowBandMultiRow_Source { get { return GetSource_(TreeListView.AllowBandMultiRowProperty); } set { SetSource(TreeListView.AllowBandMultiRowProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowBandResizing"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBandResizing")]
		[Category("Options Bands")]
		public bool AllowBandResizing { get { return GetValue<bool>(TreeListView.AllowBandResizingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowBandResizingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the AllowBandResizing flag, which is the last of the band-permission flags in
		/// the Options Bands group. SetSource receives the extension unchanged; this accessor does
		/// no type check against bool, so any MarkupExtension compiles here.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBandResizing")]
		[Category("Options Bands")]
		public MarkupExtension AllowBandResizing_Source { get { return GetSource_(TreeListView.AllowBandResizingProperty); } set { SetSource(TreeListView.AllowBandResizingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowBestFit"/>" property.
		/// </summary>
		[Category("BestFit"),DXTypedStyleDescription(typeof(TreeListView), "AllowBestFit")]
		public bool AllowBestFit { get { return GetValue<bool>(TreeListView.AllowBestFitProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowBestFitProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source-form access to AllowBestFitProperty. The BestFit category groups this pair with
		/// BestFitArea, BestFitMaxRowCount, BestFitMode and the CustomBestFit event, so a designer
		/// lists all of them under one heading.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowBestFit")]
		[Category("BestFit")]
		public MarkupExtension AllowBestFit_Source { get { return GetSource_(TreeListView.AllowBestFitProperty); } set { SetSource(TreeListView.AllowBestFitProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowCascadeUpdate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowCascadeUpdate")]
		[Category("Options View")]
		public bool AllowCascadeUpdate { get { return GetValue<bool>(TreeListView.AllowCascadeUpdateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowCascadeUpdateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension entry for AllowCascadeUpdateProperty, filed under Options View like the
		/// typed flag. AllowNodeFooterSummaryCascadeUpdate further down uses its own separate
		/// identifier, so setting one pair does not touch the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowCascadeUpdate")]
		[Category("Options View")]
		public MarkupExtension AllowCascadeUpdate_Source { get { return GetSource_(TreeListView.AllowCascadeUpdateProperty); } set { SetSource(TreeListView.AllowCascadeUpdateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowChangeBandParent"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowChangeBandParent")]
		[Category("Options Bands")]
		public bool AllowChangeBandParent { get { return GetValue<bool>(TreeListView.AllowChangeBandParentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowChangeBandParentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension-based access to AllowChangeBandParentProperty. Its column-level sibling,
		/// AllowChangeColumnParent, follows immediately and uses a different identifier, so the two
		/// permissions are set independently.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowChangeBandParent")]
		[Category("Options Bands")]
		public MarkupExtension AllowChangeBandParent_Source { get { return GetSource_(TreeListView.AllowChangeBandParentProperty); } set { SetSource(TreeListView.AllowChangeBandParentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowChangeColumnParent"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "AllowChangeColumnParent")]
		public bool AllowChangeColumnParent { get { return GetValue<bool>(TreeListView.AllowChangeColumnParentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowChangeColumnParentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Here both attributes sit in one bracket, while most members use two brackets. In C# the
		/// two forms attach the same attributes, so the pair still shares the Options Bands
		/// category and the same description key.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "AllowChangeColumnParent")]
		public MarkupExtension AllowChangeColumnParent_Source { get { return GetSource_(TreeListView.AllowChangeColumnParentProperty); } set { SetSource(TreeListView.AllowChangeColumnParentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowChildNodeSourceUpdates"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowChildNodeSourceUpdates")]
		[Category("Options Behavior")]
		public bool AllowChildNodeSourceUpdates { get { return GetValue<bool>(TreeListView.AllowChildNodeSourceUpdatesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowChildNodeSourceUpdatesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for AllowChildNodeSourceUpdatesProperty under Options Behavior. Reading
		/// it returns whatever GetSource_ yields for that identifier, independently of the bool
		/// view of the same property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowChildNodeSourceUpdates")]
		public MarkupExtension AllowChildNodeSourceUpdates_Source { get { return GetSource_(TreeListView.AllowChildNodeSourceUpdatesProperty); } set { SetSource(TreeListView.AllowChildNodeSourceUpdatesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowConditionalFormattingManager"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "AllowConditionalFormattingManager")]
		public bool AllowConditionalFormattingManager { get { return GetValue<bool>(TreeListView.AllowConditionalFormattingManagerProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowConditionalFormattingManagerProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of AllowConditionalFormattingManagerProperty. It is one of several
		/// Conditional Formatting members; the menu flags and the animation durations that follow
		/// carry the same category string.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowConditionalFormattingManager")]
		[Category("Conditional Formatting")]
		public MarkupExtension AllowConditionalFormattingManager_Source { get { return GetSource_(TreeListView.AllowConditionalFormattingManagerProperty); } set { SetSource(TreeListView.AllowConditionalFormattingManagerProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowConditionalFormattingMenu"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "AllowConditionalFormattingMenu")]
		public bool AllowConditionalFormattingMenu { get { return GetValue<bool>(TreeListView.AllowConditionalFormattingMenuProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowConditionalFormattingMenuProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the AllowConditionalFormattingMenu flag. The getter and setter both name
		/// AllowConditionalFormattingMenuProperty explicitly, so renaming the typed property alone
		/// would leave this pair still pointing at the right identifier.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "AllowConditionalFormattingMenu")]
		public MarkupExtension AllowConditionalFormattingMenu_Source { get { return GetSource_(TreeListView.AllowConditionalFormattingMenuProperty); } set { SetSource(TreeListView.AllowConditionalFormattingMenuProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowDataUpdateFormatConditionMenu"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowDataUpdateFormatConditionMenu")]
		[Category("Conditional Formatting")]
		public bool AllowDataUpdateFormatConditionMenu { get { return GetValue<bool>(TreeListView.AllowDataUpdateFormatConditionMenuProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowDataUpdateFormatConditionMenuProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for AllowDataUpdateFormatConditionMenuProperty. The DataUpdateAnimation
		/// Show, Hold and Hide durations below sit in the same Conditional Formatting group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowDataUpdateFormatConditionMenu")]
		[Category("Conditional Formatting")]
		public MarkupExtension AllowDataUpdateFormatConditionMenu_Source { get { return GetSource_(TreeListView.AllowDataUpdateFormatConditionMenuProperty); } set { SetSource(TreeListView.AllowDataUpdateFormatConditionMenuProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowDefaultContentForHierarchicalDataTemplate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowDefaultContentForHierarchicalDataTemplate")]
		public bool AllowDefaultContentForHierarchicalDataTemplate { get { return GetValue<bool>(TreeListView.AllowDefaultContentForHierarchicalDataTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowDefaultContentForHierarchicalDataTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Neither member of this pair has a Category attribute, so a property grid files both
		/// under CategoryAttribute.Default rather than under one of the named groups used elsewhere
		/// in the class.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowDefaultContentForHierarchicalDataTemplate")]
		public MarkupExtension AllowDefaultContentForHierarchicalDataTemplate_Source { get { return GetSource_(TreeListView.AllowDefaultContentForHierarchicalDataTemplateProperty); } set { SetSource(TreeListView.AllowDefaultContentForHierarchicalDataTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowFixedColumnMenu"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowFixedColumnMenu")]
		public bool AllowFixedColumnMenu { get { return GetValue<bool>(TreeListView.AllowFixedColumnMenuProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowFixedColumnMenuProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to AllowFixedColumnMenuProperty, grouped under Options Behavior
		/// alongside the typed flag.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowFixedColumnMenu")]
		[Category("Options Behavior")]
		public MarkupExtension AllowFixedColumnMenu_Source { get { return GetSource_(TreeListView.AllowFixedColumnMenuProperty); } set { SetSource(TreeListView.AllowFixedColumnMenuProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowHorizontalScrollingVirtualization"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowHorizontalScrollingVirtualization")]
		public bool AllowHorizontalScrollingVirtualization { get { return GetValue<bool>(TreeListView.AllowHorizontalScrollingVirtualizationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowHorizontalScrollingVirtualizationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source form of AllowHorizontalScrollingVirtualizationProperty. As with every *_Source
		/// member, only the identifier links it to the bool accessor; the two share no field in
		/// this class.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowHorizontalScrollingVirtualization")]
		public MarkupExtension AllowHorizontalScrollingVirtualization_Source { get { return GetSource_(TreeListView.AllowHorizontalScrollingVirtualizationProperty); } set { SetSource(TreeListView.AllowHorizontalScrollingVirtualizationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowIndeterminateCheckState"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowIndeterminateCheckState")]
		[Category("Options View")]
		public bool AllowIndeterminateCheckState { get { return GetValue<bool>(TreeListView.AllowIndeterminateCheckStateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowIndeterminateCheckStateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with AllowIndeterminateCheckState. This flag sits with the other check-box
		/// settings (ShowCheckboxes, AllowRecursiveNodeChecking, CheckBoxFieldName), but those
		/// members are spread across the Options View and Options Behavior categories.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowIndeterminateCheckState")]
		[Category("Options View")]
		public MarkupExtension AllowIndeterminateCheckState_Source { get { return GetSource_(TreeListView.AllowIndeterminateCheckStateProperty); } set { SetSource(TreeListView.AllowIndeterminateCheckStateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowNodeFooterSummaryCascadeUpdate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowNodeFooterSummaryCascadeUpdate")]
		[Category("Options View")]
		public bool AllowNodeFooterSummaryCascadeUpdate { get { return GetValue<bool>(TreeListView.AllowNodeFooterSummaryCascadeUpdateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowNodeFooterSummaryCascadeUpdateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for AllowNodeFooterSummaryCascadeUpdateProperty. This identifier is
		/// distinct from AllowCascadeUpdateProperty even though both names mention cascade updates.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowNodeFooterSummaryCascadeUpdate")]
		[Category("Options View")]
		public MarkupExtension AllowNodeFooterSummaryCascadeUpdate_Source { get { return GetSource_(TreeListView.AllowNodeFooterSummaryCascadeUpdateProperty); } set { SetSource(TreeListView.AllowNodeFooterSummaryCascadeUpdateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowPerPixelScrolling"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "AllowPerPixelScrolling")]
		public bool AllowPerPixelScrolling { get { return GetValue<bool>(TreeListView.AllowPerPixelScrollingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowPerPixelScrollingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension entry for AllowPerPixelScrollingProperty, in Options View with the
		/// scroll animation settings.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "AllowPerPixelScrolling")]
		public MarkupExtension AllowPerPixelScrolling_Source { get { return GetSource_(TreeListView.AllowPerPixelScrollingProperty); } set { SetSource(TreeListView.AllowPerPixelScrollingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowPrintColumnHeaderImage"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowPrintColumnHeaderImage")]
		[Category("Options Print")]
		public bool AllowPrintColumnHeaderImage { get { return GetValue<bool>(TreeListView.AllowPrintColumnHeaderImageProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowPrintColumnHeaderImageProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The first member of the Options Print group. PrintAllNodes, PrintAutoWidth,
		/// PrintBandHeaders, PrintColumnHeaders and PrintNodeFooters share this category, while the
		/// print styles and templates use Appearance Print.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "AllowPrintColumnHeaderImage")]
		public MarkupExtension AllowPrintColumnHeaderImage_Source { get { return GetSource_(TreeListView.AllowPrintColumnHeaderImageProperty); } set { SetSource(TreeListView.AllowPrintColumnHeaderImageProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowRecursiveNodeChecking"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "AllowRecursiveNodeChecking")]
		public bool AllowRecursiveNodeChecking { get { return GetValue<bool>(TreeListView.AllowRecursiveNodeCheckingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowRecursiveNodeCheckingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for AllowRecursiveNodeCheckingProperty. It is filed under Options View,
		/// whereas the similarly named AllowRecursiveNodeSummaryCalculation pair is filed under
		/// Options Behavior.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowRecursiveNodeChecking")]
		[Category("Options View")]
		public MarkupExtension AllowRecursiveNodeChecking_Source { get { return GetSource_(TreeListView.AllowRecursiveNodeCheckingProperty); } set { SetSource(TreeListView.AllowRecursiveNodeCheckingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowRecursiveNodeSummaryCalculation"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowRecursiveNodeSummaryCalculation")]
		[Category("Options Behavior")]
		public bool AllowRecursiveNodeSummaryCalculation { get { return GetValue<bool>(TreeListView.AllowRecursiveNodeSummaryCalculationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowRecursiveNodeSummaryCalculationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of AllowRecursiveNodeSummaryCalculationProperty. NodeSummarySource
		/// and NodeSummaryGeneratorTemplate further down are in the same Options Behavior group.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowRecursiveNodeSummaryCalculation")]
		public MarkupExtension AllowRecursiveNodeSummaryCalculation_Source { get { return GetSource_(TreeListView.AllowRecursiveNodeSummaryCalculationProperty); } set { SetSource(TreeListView.AllowRecursiveNodeSummaryCalculationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowResizing"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowResizing")]
		[Category("Options Behavior")]
		public bool AllowResizing { get { return GetValue<bool>(TreeListView.AllowResizingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowResizingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension-based access to AllowResizingProperty. This is distinct from
		/// AllowBandResizingProperty above; each pair targets only its own identifier.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowResizing")]
		public MarkupExtension AllowResizing_Source { get { return GetSource_(TreeListView.AllowResizingProperty); } set { SetSource(TreeListView.AllowResizingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowScrollAnimation"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "AllowScrollAnimation")]
		public bool AllowScrollAnimation { get { return GetValue<bool>(TreeListView.AllowScrollAnimationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowScrollAnimationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with AllowScrollAnimation. ScrollAnimationDuration, ScrollAnimationMode and the
		/// CustomScrollAnimation event all carry the Options View category, so the scroll animation
		/// settings appear together.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "AllowScrollAnimation")]
		public MarkupExtension AllowScrollAnimation_Source { get { return GetSource_(TreeListView.AllowScrollAnimationProperty); } set { SetSource(TreeListView.AllowScrollAnimationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowScrollHeaders"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AllowScrollHeaders")]
		public bool AllowScrollHeaders { get { return GetValue<bool>(TreeListView.AllowScrollHeadersProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowScrollHeadersProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source form of AllowScrollHeadersProperty under Options Behavior.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowScrollHeaders")]
		[Category("Options Behavior")]
		public MarkupExtension AllowScrollHeaders_Source { get { return GetSource_(TreeListView.AllowScrollHeadersProperty); } set { SetSource(TreeListView.AllowScrollHeadersProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AllowTreeIndentScrolling"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowTreeIndentScrolling")]
		[Category("Options Behavior")]
		public bool AllowTreeIndentScrolling { get { return GetValue<bool>(TreeListView.AllowTreeIndentScrollingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AllowTreeIndentScrollingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension route for AllowTreeIndentScrollingProperty. It pairs with the bool
		/// accessor through the identifier only.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AllowTreeIndentScrolling")]
		[Category("Options Behavior")]
		public MarkupExtension AllowTreeIndentScrolling_Source { get { return GetSource_(TreeListView.AllowTreeIndentScrollingProperty); } set { SetSource(TreeListView.AllowTreeIndentScrollingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AlternateRowBackground"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "AlternateRowBackground")]
		public Brush AlternateRowBackground { get { return GetValue<Brush>(TreeListView.AlternateRowBackgroundProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AlternateRowBackgroundProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The category string here is "Appearance " with a trailing space. Category names are
		/// compared as exact strings, so a new member must copy this string exactly to land in the
		/// same designer group; "Appearance" without the space would form a separate heading.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "AlternateRowBackground")]
		public MarkupExtension AlternateRowBackground_Source { get { return GetSource_(TreeListView.AlternateRowBackgroundProperty); } set { SetSource(TreeListView.AlternateRowBackgroundProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AlternationCount"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "AlternationCount")]
		public int AlternationCount { get { return GetValue<int>(TreeListView.AlternationCountProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AlternationCountProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension side of AlternationCountProperty. The typed accessor is an int with no range
		/// check in this class; any validation of zero or negative counts is outside these
		/// accessors, which pass the value straight to SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AlternationCount")]
		[Category("Appearance ")]
		public MarkupExtension AlternationCount_Source { get { return GetSource_(TreeListView.AlternationCountProperty); } set { SetSource(TreeListView.AlternationCountProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AnimateConditionalFormattingTransition"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AnimateConditionalFormattingTransition")]
		[Category("Conditional Formatting")]
		public bool AnimateConditionalFormattingTransition { get { return GetValue<bool>(TreeListView.AnimateConditionalFormattingTransitionProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AnimateConditionalFormattingTransitionProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for AnimateConditionalFormattingTransitionProperty. It sits next to
		/// ConditionalFormattingTransitionDuration, which uses a Duration-typed identifier of its
		/// own.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AnimateConditionalFormattingTransition")]
		[Category("Conditional Formatting")]
		public MarkupExtension AnimateConditionalFormattingTransition_Source { get { return GetSource_(TreeListView.AnimateConditionalFormattingTransitionProperty); } set { SetSource(TreeListView.AnimateConditionalFormattingTransitionProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AutoExpandAllNodes"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoExpandAllNodes")]
		public bool AutoExpandAllNodes { get { return GetValue<bool>(TreeListView.AutoExpandAllNodesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AutoExpandAllNodesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to AutoExpandAllNodesProperty in the Options Behavior group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AutoExpandAllNodes")]
		[Category("Options Behavior")]
		public MarkupExtension AutoExpandAllNodes_Source { get { return GetSource_(TreeListView.AutoExpandAllNodesProperty); } set { SetSource(TreeListView.AutoExpandAllNodesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AutoFilterRowCellStyle"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "AutoFilterRowCellStyle")]
		public Style AutoFilterRowCellStyle { get { return GetValue<Style>(TreeListView.AutoFilterRowCellStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AutoFilterRowCellStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the Style-typed AutoFilterRowCellStyle. Supplying a resource extension
		/// through this member lets the style come from a resource rather than an inline Style
		/// object.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "AutoFilterRowCellStyle")]
		public MarkupExtension AutoFilterRowCellStyle_Source { get { return GetSource_(TreeListView.AutoFilterRowCellStyleProperty); } set { SetSource(TreeListView.AutoFilterRowCellStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AutoMoveRowFocus"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoMoveRowFocus")]
		public bool AutoMoveRowFocus { get { return GetValue<bool>(TreeListView.AutoMoveRowFocusProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AutoMoveRowFocusProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for AutoMoveRowFocusProperty. Both attributes are combined in one
		/// bracket, just as on the typed member.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoMoveRowFocus")]
		public MarkupExtension AutoMoveRowFocus_Source { get { return GetSource_(TreeListView.AutoMoveRowFocusProperty); } set { SetSource(TreeListView.AutoMoveRowFocusProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AutoPopulateServiceColumns"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "AutoPopulateServiceColumns")]
		[Category("Options Behavior")]
		public bool AutoPopulateServiceColumns { get { return GetValue<bool>(TreeListView.AutoPopulateServiceColumnsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AutoPopulateServiceColumnsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source form of AutoPopulateServiceColumnsProperty. The typed member uses two brackets
		/// and this one uses a single bracket, but the category and description key are identical.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoPopulateServiceColumns")]
		public MarkupExtension AutoPopulateServiceColumns_Source { get { return GetSource_(TreeListView.AutoPopulateServiceColumnsProperty); } set { SetSource(TreeListView.AutoPopulateServiceColumnsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.AutoWidth"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoWidth")]
		public bool AutoWidth { get { return GetValue<bool>(TreeListView.AutoWidthProperty, typeof(TreeListView)); } set { SetValue(TreeListView.AutoWidthProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to AutoWidthProperty. PrintAutoWidth further down is a separate
		/// identifier under Options Print, so on-screen and print widths are configured apart.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "AutoWidth")]
		public MarkupExtension AutoWidth_Source { get { return GetSource_(TreeListView.AutoWidthProperty); } set { SetSource(TreeListView.AutoWidthProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BandHeaderTemplate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BandHeaderTemplate")]
		[Category("Options Bands")]
		public DataTemplate BandHeaderTemplate { get { return GetValue<DataTemplate>(TreeListView.BandHeaderTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BandHeaderTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the DataTemplate-typed BandHeaderTemplate. BandHeaderTemplateSelector and
		/// BandHeaderToolTipTemplate follow, each with its own identifier and its own source pair.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "BandHeaderTemplate")]
		public MarkupExtension BandHeaderTemplate_Source { get { return GetSource_(TreeListView.BandHeaderTemplateProperty); } set { SetSource(TreeListView.BandHeaderTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BandHeaderTemplateSelector"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BandHeaderTemplateSelector")]
		[Category("Options Bands")]
		public DataTemplateSelector BandHeaderTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.BandHeaderTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BandHeaderTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for BandHeaderTemplateSelectorProperty. The typed member returns a
		/// DataTemplateSelector, the WPF type whose SelectTemplate chooses a template per item;
		/// here only the selector object is stored.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "BandHeaderTemplateSelector")]
		public MarkupExtension BandHeaderTemplateSelector_Source { get { return GetSource_(TreeListView.BandHeaderTemplateSelectorProperty); } set { SetSource(TreeListView.BandHeaderTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BandHeaderToolTipTemplate"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "BandHeaderToolTipTemplate")]
		public DataTemplate BandHeaderToolTipTemplate { get { return GetValue<DataTemplate>(TreeListView.BandHeaderToolTipTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BandHeaderToolTipTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for BandHeaderToolTipTemplateProperty, the last of the three band header
		/// template members in Options Bands.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BandHeaderToolTipTemplate")]
		[Category("Options Bands")]
		public MarkupExtension BandHeaderToolTipTemplate_Source { get { return GetSource_(TreeListView.BandHeaderToolTipTemplateProperty); } set { SetSource(TreeListView.BandHeaderToolTipTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BestFitArea"/>" property.
		/// </summary>
		[Category("BestFit"),DXTypedStyleDescription(typeof(TreeListView), "BestFitArea")]
		public BestFitArea BestFitArea { get { return GetValue<BestFitArea>(TreeListView.BestFitAreaProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BestFitAreaProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member above is named BestFitArea and also has type BestFitArea. C# resolves
		/// the name by context, so the return type refers to the enum and the member access refers
		/// to the property.
		/// </summary>
		[Category("BestFit"),DXTypedStyleDescription(typeof(TreeListView), "BestFitArea")]
		public MarkupExtension BestFitArea_Source { get { return GetSource_(TreeListView.BestFitAreaProperty); } set { SetSource(TreeListView.BestFitAreaProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BestFitMaxRowCount"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BestFitMaxRowCount")]
		[Category("BestFit")]
		public int BestFitMaxRowCount { get { return GetValue<int>(TreeListView.BestFitMaxRowCountProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BestFitMaxRowCountProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of BestFitMaxRowCountProperty. The int accessor does not clamp or
		/// check the count, so negative or zero values reach SetValue unchanged.
		/// </summary>
		[Category("BestFit"),DXTypedStyleDescription(typeof(TreeListView), "BestFitMaxRowCount")]
		public MarkupExtension BestFitMaxRowCount_Source { get { return GetSource_(TreeListView.BestFitMaxRowCountProperty); } set { SetSource(TreeListView.BestFitMaxRowCountProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.BestFitMode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BestFitMode")]
		[Category("BestFit")]
		public BestFitMode BestFitMode { get { return GetValue<BestFitMode>(TreeListView.BestFitModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.BestFitModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for BestFitModeProperty. The CustomBestFit event near the end of the
		/// class is tied to one value of this property, as its own summary states.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "BestFitMode")]
		[Category("BestFit")]
		public MarkupExtension BestFitMode_Source { get { return GetSource_(TreeListView.BestFitModeProperty); } set { SetSource(TreeListView.BestFitModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CheckBoxFieldName"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CheckBoxFieldName")]
		[Category("Options Behavior")]
		public string CheckBoxFieldName { get { return GetValue<string>(TreeListView.CheckBoxFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CheckBoxFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the string CheckBoxFieldName. A null or empty string set through the typed
		/// accessor is forwarded as is; neither accessor tests the text.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CheckBoxFieldName")]
		[Category("Options Behavior")]
		public MarkupExtension CheckBoxFieldName_Source { get { return GetSource_(TreeListView.CheckBoxFieldNameProperty); } set { SetSource(TreeListView.CheckBoxFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CheckBoxValueConverter"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "CheckBoxValueConverter")]
		public IValueConverter CheckBoxValueConverter { get { return GetValue<IValueConverter>(TreeListView.CheckBoxValueConverterProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CheckBoxValueConverterProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for CheckBoxValueConverterProperty. The typed member holds an
		/// IValueConverter, the WPF interface with Convert and ConvertBack, and stores the
		/// converter object, not a conversion result.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "CheckBoxValueConverter")]
		public MarkupExtension CheckBoxValueConverter_Source { get { return GetSource_(TreeListView.CheckBoxValueConverterProperty); } set { SetSource(TreeListView.CheckBoxValueConverterProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ChildNodesPath"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ChildNodesPath")]
		public string ChildNodesPath { get { return GetValue<string>(TreeListView.ChildNodesPathProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ChildNodesPathProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to ChildNodesPathProperty, one of the string members (alongside
		/// KeyFieldName, ParentFieldName, ImageFieldName and others) in Options Behavior.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ChildNodesPath")]
		[Category("Options Behavior")]
		public MarkupExtension ChildNodesPath_Source { get { return GetSource_(TreeListView.ChildNodesPathProperty); } set { SetSource(TreeListView.ChildNodesPathProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ChildNodesSelector"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ChildNodesSelector")]
		public IChildNodesSelector ChildNodesSelector { get { return GetValue<IChildNodesSelector>(TreeListView.ChildNodesSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ChildNodesSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source form of ChildNodesSelectorProperty. The typed member is an interface type,
		/// IChildNodesSelector, so any implementing object can be set there.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ChildNodesSelector")]
		[Category("Options Behavior")]
		public MarkupExtension ChildNodesSelector_Source { get { return GetSource_(TreeListView.ChildNodesSelectorProperty); } set { SetSource(TreeListView.ChildNodesSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ColumnBandChooserTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "ColumnBandChooserTemplate")]
		public ControlTemplate ColumnBandChooserTemplate { get { return GetValue<ControlTemplate>(TreeListView.ColumnBandChooserTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ColumnBandChooserTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with ColumnBandChooserTemplate, which is a ControlTemplate rather than a
		/// DataTemplate; FocusedRowBorderTemplate and RowDecorationTemplate are the other
		/// ControlTemplate members.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ColumnBandChooserTemplate")]
		[Category("Appearance ")]
		public MarkupExtension ColumnBandChooserTemplate_Source { get { return GetSource_(TreeListView.ColumnBandChooserTemplateProperty); } set { SetSource(TreeListView.ColumnBandChooserTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ColumnChooserBandsSortOrderComparer"/>" property.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "ColumnChooserBandsSortOrderComparer")]
		public IComparer<BandBase> ColumnChooserBandsSortOrderComparer { get { return GetValue<IComparer<BandBase>>(TreeListView.ColumnChooserBandsSortOrderComparerProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ColumnChooserBandsSortOrderComparerProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Both members of this pair are Browsable(false) and have no Category, so designers hide
		/// them. The typed member uses the generic IComparer&lt;BandBase&gt;, which
		/// GetValue&lt;T&gt; fetches as that exact type.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "ColumnChooserBandsSortOrderComparer")]
		public MarkupExtension ColumnChooserBandsSortOrderComparer_Source { get { return GetSource_(TreeListView.ColumnChooserBandsSortOrderComparerProperty); } set { SetSource(TreeListView.ColumnChooserBandsSortOrderComparerProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CompactFilterElementShowMode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CompactFilterElementShowMode")]
		[Category("Appearance ")]
		public CompactFilterElementShowMode CompactFilterElementShowMode { get { return GetValue<CompactFilterElementShowMode>(TreeListView.CompactFilterElementShowModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CompactFilterElementShowModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for CompactFilterElementShowModeProperty. It is one of three
		/// Compact*ShowMode pairs, each with its own enum type and identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CompactFilterElementShowMode")]
		[Category("Appearance ")]
		public MarkupExtension CompactFilterElementShowMode_Source { get { return GetSource_(TreeListView.CompactFilterElementShowModeProperty); } set { SetSource(TreeListView.CompactFilterElementShowModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CompactModeFilterItemsSource"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CompactModeFilterItemsSource")]
		[Category("Appearance ")]
		public IEnumerable CompactModeFilterItemsSource { get { return GetValue<IEnumerable>(TreeListView.CompactModeFilterItemsSourceProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CompactModeFilterItemsSourceProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The name of the typed member already ends in "Source" (CompactModeFilterItemsSource), so
		/// this member's name ends in Source_Source. It still follows the same pattern: the
		/// MarkupExtension goes through GetSource_ and SetSource for
		/// CompactModeFilterItemsSourceProperty.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "CompactModeFilterItemsSource")]
		public MarkupExtension CompactModeFilterItemsSource_Source { get { return GetSource_(TreeListView.CompactModeFilterItemsSourceProperty); } set { SetSource(TreeListView.CompactModeFilterItemsSourceProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CompactPanelShowMode"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "CompactPanelShowMode")]
		public CompactPanelShowMode CompactPanelShowMode { get { return GetValue<CompactPanelShowMode>(TreeListView.CompactPanelShowModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CompactPanelShowModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to CompactPanelShowModeProperty. Both attributes sit in one
		/// bracket, matching the typed member.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "CompactPanelShowMode")]
		public MarkupExtension CompactPanelShowMode_Source { get { return GetSource_(TreeListView.CompactPanelShowModeProperty); } set { SetSource(TreeListView.CompactPanelShowModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.CompactSortElementShowMode"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "CompactSortElementShowMode")]
		public CompactSortElementShowMode CompactSortElementShowMode { get { return GetValue<CompactSortElementShowMode>(TreeListView.CompactSortElementShowModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.CompactSortElementShowModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for CompactSortElementShowModeProperty, the last of the compact-mode
		/// show settings. SwitchToCompactModeWidth further down is in the same Appearance group.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "CompactSortElementShowMode")]
		public MarkupExtension CompactSortElementShowMode_Source { get { return GetSource_(TreeListView.CompactSortElementShowModeProperty); } set { SetSource(TreeListView.CompactSortElementShowModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ConditionalFormattingManagerServiceTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "ConditionalFormattingManagerServiceTemplate")]
		public DataTemplate ConditionalFormattingManagerServiceTemplate { get { return GetValue<DataTemplate>(TreeListView.ConditionalFormattingManagerServiceTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ConditionalFormattingManagerServiceTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Unlike most conditional formatting members, this pair is filed under "Appearance " (with
		/// the trailing space) rather than Conditional Formatting.
		/// FormatConditionDialogServiceTemplate is grouped the same way.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ConditionalFormattingManagerServiceTemplate")]
		[Category("Appearance ")]
		public MarkupExtension ConditionalFormattingManagerServiceTemplate_Source { get { return GetSource_(TreeListView.ConditionalFormattingManagerServiceTemplateProperty); } set { SetSource(TreeListView.ConditionalFormattingManagerServiceTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ConditionalFormattingTransitionDuration"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ConditionalFormattingTransitionDuration")]
		[Category("Conditional Formatting")]
		public Duration ConditionalFormattingTransitionDuration { get { return GetValue<Duration>(TreeListView.ConditionalFormattingTransitionDurationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ConditionalFormattingTransitionDurationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with a Duration-typed accessor. WPF's Duration can also be Automatic or Forever
		/// besides a TimeSpan, and those values pass unchanged through SetValue because the
		/// accessor does no checking.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "ConditionalFormattingTransitionDuration")]
		public MarkupExtension ConditionalFormattingTransitionDuration_Source { get { return GetSource_(TreeListView.ConditionalFormattingTransitionDurationProperty); } set { SetSource(TreeListView.ConditionalFormattingTransitionDurationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataRowCompactTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "DataRowCompactTemplate")]
		public DataTemplate DataRowCompactTemplate { get { return GetValue<DataTemplate>(TreeListView.DataRowCompactTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataRowCompactTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for DataRowCompactTemplateProperty. It is separate from
		/// DataRowTemplateProperty, which follows, so compact and regular row templates are set
		/// independently.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "DataRowCompactTemplate")]
		[Category("Appearance ")]
		public MarkupExtension DataRowCompactTemplate_Source { get { return GetSource_(TreeListView.DataRowCompactTemplateProperty); } set { SetSource(TreeListView.DataRowCompactTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataRowTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "DataRowTemplate")]
		public DataTemplate DataRowTemplate { get { return GetValue<DataTemplate>(TreeListView.DataRowTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataRowTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of DataRowTemplateProperty. DataRowTemplateSelector and
		/// DefaultDataRowTemplate use their own identifiers; this pair touches only this one.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "DataRowTemplate")]
		[Category("Appearance ")]
		public MarkupExtension DataRowTemplate_Source { get { return GetSource_(TreeListView.DataRowTemplateProperty); } set { SetSource(TreeListView.DataRowTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataRowTemplateSelector"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "DataRowTemplateSelector")]
		public DataTemplateSelector DataRowTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.DataRowTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataRowTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for DataRowTemplateSelectorProperty, grouped under "Appearance " like
		/// the template pair above it.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "DataRowTemplateSelector")]
		[Category("Appearance ")]
		public MarkupExtension DataRowTemplateSelector_Source { get { return GetSource_(TreeListView.DataRowTemplateSelectorProperty); } set { SetSource(TreeListView.DataRowTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataUpdateAnimationHideDuration"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationHideDuration")]
		[Category("Conditional Formatting")]
		public Duration DataUpdateAnimationHideDuration { get { return GetValue<Duration>(TreeListView.DataUpdateAnimationHideDurationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataUpdateAnimationHideDurationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Part of three Duration pairs (Hide, Hold, Show) for data-update animation. Each pair
		/// uses its own identifier, so setting one leaves the other two as they are.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationHideDuration")]
		public MarkupExtension DataUpdateAnimationHideDuration_Source { get { return GetSource_(TreeListView.DataUpdateAnimationHideDurationProperty); } set { SetSource(TreeListView.DataUpdateAnimationHideDurationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataUpdateAnimationHoldDuration"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationHoldDuration")]
		public Duration DataUpdateAnimationHoldDuration { get { return GetValue<Duration>(TreeListView.DataUpdateAnimationHoldDurationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataUpdateAnimationHoldDurationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for DataUpdateAnimationHoldDurationProperty. The typed member is a
		/// Duration struct, so reading it through GetValue&lt;Duration&gt; yields a value copy, not
		/// a reference.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationHoldDuration")]
		public MarkupExtension DataUpdateAnimationHoldDuration_Source { get { return GetSource_(TreeListView.DataUpdateAnimationHoldDurationProperty); } set { SetSource(TreeListView.DataUpdateAnimationHoldDurationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DataUpdateAnimationShowDuration"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationShowDuration")]
		public Duration DataUpdateAnimationShowDuration { get { return GetValue<Duration>(TreeListView.DataUpdateAnimationShowDurationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DataUpdateAnimationShowDurationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of DataUpdateAnimationShowDurationProperty, the last of the three
		/// data-update animation durations in Conditional Formatting.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "DataUpdateAnimationShowDuration")]
		public MarkupExtension DataUpdateAnimationShowDuration_Source { get { return GetSource_(TreeListView.DataUpdateAnimationShowDurationProperty); } set { SetSource(TreeListView.DataUpdateAnimationShowDurationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.DefaultDataRowTemplate"/>" property.
		/// </summary>
		[Browsable(false),Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "DefaultDataRowTemplate")]
		public DataTemplate DefaultDataRowTemplate { get { return GetValue<DataTemplate>(TreeListView.DefaultDataRowTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.DefaultDataRowTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// This pair carries three attributes, Browsable(false) among them, so designers hide it
		/// even though a category is given. The typed member above has the same three attributes in
		/// one bracket.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "DefaultDataRowTemplate")]
		[Category("Appearance ")]
		[Browsable(false)]
		public MarkupExtension DefaultDataRowTemplate_Source { get { return GetSource_(TreeListView.DefaultDataRowTemplateProperty); } set { SetSource(TreeListView.DefaultDataRowTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormColumnCount"/>" property.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormColumnCount")]
		public int EditFormColumnCount { get { return GetValue<int>(TreeListView.EditFormColumnCountProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormColumnCountProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source form of EditFormColumnCountProperty, the first Editing member. The int accessor
		/// applies no lower bound, so zero or negative counts are forwarded to SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "EditFormColumnCount")]
		[Category("Editing")]
		public MarkupExtension EditFormColumnCount_Source { get { return GetSource_(TreeListView.EditFormColumnCountProperty); } set { SetSource(TreeListView.EditFormColumnCountProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormDialogServiceTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "EditFormDialogServiceTemplate")]
		public DataTemplate EditFormDialogServiceTemplate { get { return GetValue<DataTemplate>(TreeListView.EditFormDialogServiceTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormDialogServiceTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with EditFormDialogServiceTemplate. It is filed under "Appearance " while the edit
		/// form behavior flags are under Editing, so a designer shows them in different groups.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "EditFormDialogServiceTemplate")]
		[Category("Appearance ")]
		public MarkupExtension EditFormDialogServiceTemplate_Source { get { return GetSource_(TreeListView.EditFormDialogServiceTemplateProperty); } set { SetSource(TreeListView.EditFormDialogServiceTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormPostConfirmation"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "EditFormPostConfirmation")]
		[Category("Editing")]
		public PostConfirmationMode EditFormPostConfirmation { get { return GetValue<PostConfirmationMode>(TreeListView.EditFormPostConfirmationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormPostConfirmationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member is named EditFormPostConfirmation but its type is PostConfirmationMode.
		/// Only the identifier EditFormPostConfirmationProperty ties this source member to it.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormPostConfirmation")]
		public MarkupExtension EditFormPostConfirmation_Source { get { return GetSource_(TreeListView.EditFormPostConfirmationProperty); } set { SetSource(TreeListView.EditFormPostConfirmationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormPostMode"/>" property.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormPostMode")]
		public EditFormPostMode EditFormPostMode { get { return GetValue<EditFormPostMode>(TreeListView.EditFormPostModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormPostModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for EditFormPostModeProperty. Here the property and its enum type share
		/// the name EditFormPostMode, which C# resolves by context.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormPostMode")]
		public MarkupExtension EditFormPostMode_Source { get { return GetSource_(TreeListView.EditFormPostModeProperty); } set { SetSource(TreeListView.EditFormPostModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormShowMode"/>" property.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormShowMode")]
		public EditFormShowMode EditFormShowMode { get { return GetValue<EditFormShowMode>(TreeListView.EditFormShowModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormShowModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to EditFormShowModeProperty, in the Editing group with the
		/// ShowEditFormOn* flags further down.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "EditFormShowMode")]
		public MarkupExtension EditFormShowMode_Source { get { return GetSource_(TreeListView.EditFormShowModeProperty); } set { SetSource(TreeListView.EditFormShowModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EditFormTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "EditFormTemplate")]
		public DataTemplate EditFormTemplate { get { return GetValue<DataTemplate>(TreeListView.EditFormTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EditFormTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for EditFormTemplateProperty. Like the other DataTemplate pairs, it lets
		/// the template be referenced as a resource through an extension.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "EditFormTemplate")]
		[Category("Appearance ")]
		public MarkupExtension EditFormTemplate_Source { get { return GetSource_(TreeListView.EditFormTemplateProperty); } set { SetSource(TreeListView.EditFormTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EnableDynamicLoading"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "EnableDynamicLoading")]
		public bool EnableDynamicLoading { get { return GetValue<bool>(TreeListView.EnableDynamicLoadingProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EnableDynamicLoadingProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the EnableDynamicLoading flag; FetchSublevelChildrenOnExpand, a few members
		/// down, is also in Options Behavior.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "EnableDynamicLoading")]
		public MarkupExtension EnableDynamicLoading_Source { get { return GetSource_(TreeListView.EnableDynamicLoadingProperty); } set { SetSource(TreeListView.EnableDynamicLoadingProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.EvenRowBackground"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "EvenRowBackground")]
		public Brush EvenRowBackground { get { return GetValue<Brush>(TreeListView.EvenRowBackgroundProperty, typeof(TreeListView)); } set { SetValue(TreeListView.EvenRowBackgroundProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for EvenRowBackgroundProperty, a Brush. UseEvenRowBackground further
		/// down is a separate bool identifier; setting one pair does not set the other.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "EvenRowBackground")]
		public MarkupExtension EvenRowBackground_Source { get { return GetSource_(TreeListView.EvenRowBackgroundProperty); } set { SetSource(TreeListView.EvenRowBackgroundProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ExpandCollapseNodesOnNavigation"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ExpandCollapseNodesOnNavigation")]
		public bool? ExpandCollapseNodesOnNavigation { get { return GetValue<bool?>(TreeListView.ExpandCollapseNodesOnNavigationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ExpandCollapseNodesOnNavigationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source side of a nullable bool. GetValue&lt;bool?&gt; can return null as well as true or
		/// false, so the typed accessor represents three states, unlike the plain bool members.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ExpandCollapseNodesOnNavigation")]
		public MarkupExtension ExpandCollapseNodesOnNavigation_Source { get { return GetSource_(TreeListView.ExpandCollapseNodesOnNavigationProperty); } set { SetSource(TreeListView.ExpandCollapseNodesOnNavigationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ExpandNodesOnFiltering"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ExpandNodesOnFiltering")]
		public bool ExpandNodesOnFiltering { get { return GetValue<bool>(TreeListView.ExpandNodesOnFilteringProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ExpandNodesOnFilteringProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension access to ExpandNodesOnFilteringProperty. RestoreTreeStateOnClearFilter
		/// and FilterMode are separate identifiers touching the same filtering area.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ExpandNodesOnFiltering")]
		public MarkupExtension ExpandNodesOnFiltering_Source { get { return GetSource_(TreeListView.ExpandNodesOnFilteringProperty); } set { SetSource(TreeListView.ExpandNodesOnFilteringProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ExpandStateFieldName"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ExpandStateFieldName")]
		public string ExpandStateFieldName { get { return GetValue<string>(TreeListView.ExpandStateFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ExpandStateFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the string ExpandStateFieldName. As with the other field-name strings, the
		/// text is stored without validation in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ExpandStateFieldName")]
		[Category("Options Behavior")]
		public MarkupExtension ExpandStateFieldName_Source { get { return GetSource_(TreeListView.ExpandStateFieldNameProperty); } set { SetSource(TreeListView.ExpandStateFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ExtendScrollBarToFixedColumns"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ExtendScrollBarToFixedColumns")]
		public bool ExtendScrollBarToFixedColumns { get { return GetValue<bool>(TreeListView.ExtendScrollBarToFixedColumnsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ExtendScrollBarToFixedColumnsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ExtendScrollBarToFixedColumnsProperty under Options View.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ExtendScrollBarToFixedColumns")]
		public MarkupExtension ExtendScrollBarToFixedColumns_Source { get { return GetSource_(TreeListView.ExtendScrollBarToFixedColumnsProperty); } set { SetSource(TreeListView.ExtendScrollBarToFixedColumnsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FetchSublevelChildrenOnExpand"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "FetchSublevelChildrenOnExpand")]
		public bool FetchSublevelChildrenOnExpand { get { return GetValue<bool>(TreeListView.FetchSublevelChildrenOnExpandProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FetchSublevelChildrenOnExpandProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for FetchSublevelChildrenOnExpandProperty. Both attributes sit in a
		/// single bracket on each member of the pair.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "FetchSublevelChildrenOnExpand")]
		public MarkupExtension FetchSublevelChildrenOnExpand_Source { get { return GetSource_(TreeListView.FetchSublevelChildrenOnExpandProperty); } set { SetSource(TreeListView.FetchSublevelChildrenOnExpandProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FilterMode"/>" property.
		/// </summary>
		[Category("Options Filter"),DXTypedStyleDescription(typeof(TreeListView), "FilterMode")]
		public TreeListFilterMode FilterMode { get { return GetValue<TreeListFilterMode>(TreeListView.FilterModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FilterModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of FilterModeProperty, typed TreeListFilterMode. It sits in Options
		/// Filter with ShowAutoFilterRow and ShowCriteriaInAutoFilterRow.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FilterMode")]
		[Category("Options Filter")]
		public MarkupExtension FilterMode_Source { get { return GetSource_(TreeListView.FilterModeProperty); } set { SetSource(TreeListView.FilterModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FixedLineWidth"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "FixedLineWidth")]
		public double FixedLineWidth { get { return GetValue<double>(TreeListView.FixedLineWidthProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FixedLineWidthProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with a double accessor. Double.NaN or infinite widths are not rejected here;
		/// SetValue receives whatever is assigned.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FixedLineWidth")]
		[Category("Appearance ")]
		public MarkupExtension FixedLineWidth_Source { get { return GetSource_(TreeListView.FixedLineWidthProperty); } set { SetSource(TreeListView.FixedLineWidthProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FocusedColumn"/>" property.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the DataControlBase.CurrentColumn property instead", false),DXTypedStyleDescription(typeof(TreeListView), "FocusedColumn")]
		public ColumnBase FocusedColumn { get { return GetValue<ColumnBase>(TreeListView.FocusedColumnProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FocusedColumnProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The Obsolete attribute is repeated on this source member with the same message and false
		/// for its error flag, so using either member of the pair produces a compiler warning, not
		/// an error. Browsable(false) and EditorBrowsable(Never) hide both from designers and
		/// IntelliSense.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FocusedColumn")]
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the DataControlBase.CurrentColumn property instead", false)]
		public MarkupExtension FocusedColumn_Source { get { return GetSource_(TreeListView.FocusedColumnProperty); } set { SetSource(TreeListView.FocusedColumnProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FocusedNode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FocusedNode")]
		[Category("Options View")]
		public TreeListNode FocusedNode { get { return GetValue<TreeListNode>(TreeListView.FocusedNodeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FocusedNodeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for FocusedNodeProperty. The typed member holds a TreeListNode object
		/// reference, and a style stores that reference rather than a key for looking the node up.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "FocusedNode")]
		public MarkupExtension FocusedNode_Source { get { return GetSource_(TreeListView.FocusedNodeProperty); } set { SetSource(TreeListView.FocusedNodeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FocusedRowBorderTemplate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FocusedRowBorderTemplate")]
		[Category("Appearance ")]
		public ControlTemplate FocusedRowBorderTemplate { get { return GetValue<ControlTemplate>(TreeListView.FocusedRowBorderTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FocusedRowBorderTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for FocusedRowBorderTemplateProperty, another ControlTemplate-typed pair
		/// in the "Appearance " group.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "FocusedRowBorderTemplate")]
		public MarkupExtension FocusedRowBorderTemplate_Source { get { return GetSource_(TreeListView.FocusedRowBorderTemplateProperty); } set { SetSource(TreeListView.FocusedRowBorderTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FormatConditionDialogServiceTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "FormatConditionDialogServiceTemplate")]
		public DataTemplate FormatConditionDialogServiceTemplate { get { return GetValue<DataTemplate>(TreeListView.FormatConditionDialogServiceTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FormatConditionDialogServiceTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of FormatConditionDialogServiceTemplateProperty. Like
		/// ConditionalFormattingManagerServiceTemplate, it is grouped under Appearance rather than
		/// Conditional Formatting.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionDialogServiceTemplate")]
		[Category("Appearance ")]
		public MarkupExtension FormatConditionDialogServiceTemplate_Source { get { return GetSource_(TreeListView.FormatConditionDialogServiceTemplateProperty); } set { SetSource(TreeListView.FormatConditionDialogServiceTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FormatConditionGeneratorTemplate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionGeneratorTemplate")]
		public DataTemplate FormatConditionGeneratorTemplate { get { return GetValue<DataTemplate>(TreeListView.FormatConditionGeneratorTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FormatConditionGeneratorTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Neither member of this pair has a Category, so both fall under the property grid's
		/// default group; the same holds for the selector and FormatConditionsSource pairs that
		/// follow.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionGeneratorTemplate")]
		public MarkupExtension FormatConditionGeneratorTemplate_Source { get { return GetSource_(TreeListView.FormatConditionGeneratorTemplateProperty); } set { SetSource(TreeListView.FormatConditionGeneratorTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FormatConditionGeneratorTemplateSelector"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionGeneratorTemplateSelector")]
		public DataTemplateSelector FormatConditionGeneratorTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.FormatConditionGeneratorTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FormatConditionGeneratorTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for FormatConditionGeneratorTemplateSelectorProperty, uncategorized like
		/// its template counterpart above.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionGeneratorTemplateSelector")]
		public MarkupExtension FormatConditionGeneratorTemplateSelector_Source { get { return GetSource_(TreeListView.FormatConditionGeneratorTemplateSelectorProperty); } set { SetSource(TreeListView.FormatConditionGeneratorTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.FormatConditionsSource"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionsSource")]
		public IEnumerable FormatConditionsSource { get { return GetValue<IEnumerable>(TreeListView.FormatConditionsSourceProperty, typeof(TreeListView)); } set { SetValue(TreeListView.FormatConditionsSourceProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member's name ends in Source, so this one ends in Source_Source. The typed
		/// accessor takes any IEnumerable; nothing here checks the element types.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "FormatConditionsSource")]
		public MarkupExtension FormatConditionsSource_Source { get { return GetSource_(TreeListView.FormatConditionsSourceProperty); } set { SetSource(TreeListView.FormatConditionsSourceProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.HeaderPanelMinHeight"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "HeaderPanelMinHeight")]
		[Category("Appearance ")]
		public double HeaderPanelMinHeight { get { return GetValue<double>(TreeListView.HeaderPanelMinHeightProperty, typeof(TreeListView)); } set { SetValue(TreeListView.HeaderPanelMinHeightProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with HeaderPanelMinHeight, a double with no range check in its accessor.
		/// RowMinHeight further down uses a different identifier for the row height floor.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "HeaderPanelMinHeight")]
		public MarkupExtension HeaderPanelMinHeight_Source { get { return GetSource_(TreeListView.HeaderPanelMinHeightProperty); } set { SetSource(TreeListView.HeaderPanelMinHeightProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.HorizontalScrollbarVisibility"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "HorizontalScrollbarVisibility")]
		public ScrollBarVisibility HorizontalScrollbarVisibility { get { return GetValue<ScrollBarVisibility>(TreeListView.HorizontalScrollbarVisibilityProperty, typeof(TreeListView)); } set { SetValue(TreeListView.HorizontalScrollbarVisibilityProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// No Category on either member. The typed accessor uses WPF's ScrollBarVisibility
		/// (Disabled, Auto, Hidden or Visible); VerticalScrollbarVisibility at the end of the class
		/// uses the same enum with its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "HorizontalScrollbarVisibility")]
		public MarkupExtension HorizontalScrollbarVisibility_Source { get { return GetSource_(TreeListView.HorizontalScrollbarVisibilityProperty); } set { SetSource(TreeListView.HorizontalScrollbarVisibilityProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ImageFieldName"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ImageFieldName")]
		public string ImageFieldName { get { return GetValue<string>(TreeListView.ImageFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ImageFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ImageFieldNameProperty, alongside ShowNodeImages, NodeImageSelector
		/// and NodeImageSize, which hold the other node image settings.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "ImageFieldName")]
		public MarkupExtension ImageFieldName_Source { get { return GetSource_(TreeListView.ImageFieldNameProperty); } set { SetSource(TreeListView.ImageFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ImmediateUpdateCheckBoxState"/>" property.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "ImmediateUpdateCheckBoxState")]
		public bool ImmediateUpdateCheckBoxState { get { return GetValue<bool>(TreeListView.ImmediateUpdateCheckBoxStateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ImmediateUpdateCheckBoxStateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Both members are Browsable(false) and carry no Category, so designers hide the pair. It
		/// is still public, so code can set it.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ImmediateUpdateCheckBoxState")]
		[Browsable(false)]
		public MarkupExtension ImmediateUpdateCheckBoxState_Source { get { return GetSource_(TreeListView.ImmediateUpdateCheckBoxStateProperty); } set { SetSource(TreeListView.ImmediateUpdateCheckBoxStateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.IndicatorWidth"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "IndicatorWidth")]
		public double IndicatorWidth { get { return GetValue<double>(TreeListView.IndicatorWidthProperty, typeof(TreeListView)); } set { SetValue(TreeListView.IndicatorWidthProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of IndicatorWidthProperty. ShowIndicator and
		/// UseIndicatorForSelection are separate flags that concern the same indicator area.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "IndicatorWidth")]
		[Category("Appearance ")]
		public MarkupExtension IndicatorWidth_Source { get { return GetSource_(TreeListView.IndicatorWidthProperty); } set { SetSource(TreeListView.IndicatorWidthProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.IsNodeFooterMenuEnabled"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "IsNodeFooterMenuEnabled")]
		public bool IsNodeFooterMenuEnabled { get { return GetValue<bool>(TreeListView.IsNodeFooterMenuEnabledProperty, typeof(TreeListView)); } set { SetValue(TreeListView.IsNodeFooterMenuEnabledProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for IsNodeFooterMenuEnabledProperty, alongside the NodeFooter*
		/// appearance pairs and ShowNodeFooters.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "IsNodeFooterMenuEnabled")]
		public MarkupExtension IsNodeFooterMenuEnabled_Source { get { return GetSource_(TreeListView.IsNodeFooterMenuEnabledProperty); } set { SetSource(TreeListView.IsNodeFooterMenuEnabledProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.KeyFieldName"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "KeyFieldName")]
		[Category("Options Behavior")]
		public string KeyFieldName { get { return GetValue<string>(TreeListView.KeyFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.KeyFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the string KeyFieldName. ParentFieldName and RootValue are separate pairs, so
		/// each of the three must be set on its own; nothing here derives one from another.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "KeyFieldName")]
		public MarkupExtension KeyFieldName_Source { get { return GetSource_(TreeListView.KeyFieldNameProperty); } set { SetSource(TreeListView.KeyFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.LeftDataAreaIndent"/>" property.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "LeftDataAreaIndent")]
		public double LeftDataAreaIndent { get { return GetValue<double>(TreeListView.LeftDataAreaIndentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.LeftDataAreaIndentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Browsable(false) on both members hides this pair; RightDataAreaIndent further down
		/// mirrors it with its own identifier.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "LeftDataAreaIndent")]
		public MarkupExtension LeftDataAreaIndent_Source { get { return GetSource_(TreeListView.LeftDataAreaIndentProperty); } set { SetSource(TreeListView.LeftDataAreaIndentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.MultiSelectMode"/>" property.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the DataControlBase.SelectionMode property instead", false),DXTypedStyleDescription(typeof(TreeListView), "MultiSelectMode")]
		[Category("Options Selection")]
		public TableViewSelectMode MultiSelectMode { get { return GetValue<TableViewSelectMode>(TreeListView.MultiSelectModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.MultiSelectModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The source member repeats the typed member's Obsolete warning, Browsable(false),
		/// EditorBrowsable(Never) and the Options Selection category. It is split over three
		/// attribute lines here and two on the typed member, with the same meaning.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "MultiSelectMode")]
		[Category("Options Selection")]
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the DataControlBase.SelectionMode property instead", false)]
		public MarkupExtension MultiSelectMode_Source { get { return GetSource_(TreeListView.MultiSelectModeProperty); } set { SetSource(TreeListView.MultiSelectModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterRowStyle"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowStyle")]
		public Style NodeFooterRowStyle { get { return GetValue<Style>(TreeListView.NodeFooterRowStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterRowStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for NodeFooterRowStyleProperty, the first of seven NodeFooter*
		/// appearance pairs that each bind one identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowStyle")]
		[Category("Appearance ")]
		public MarkupExtension NodeFooterRowStyle_Source { get { return GetSource_(TreeListView.NodeFooterRowStyleProperty); } set { SetSource(TreeListView.NodeFooterRowStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterRowTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowTemplate")]
		public DataTemplate NodeFooterRowTemplate { get { return GetValue<DataTemplate>(TreeListView.NodeFooterRowTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterRowTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of NodeFooterRowTemplateProperty. The template and the selector
		/// that follows are independent identifiers; setting one does not clear the other in this
		/// class.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowTemplate")]
		public MarkupExtension NodeFooterRowTemplate_Source { get { return GetSource_(TreeListView.NodeFooterRowTemplateProperty); } set { SetSource(TreeListView.NodeFooterRowTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterRowTemplateSelector"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowTemplateSelector")]
		[Category("Appearance ")]
		public DataTemplateSelector NodeFooterRowTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.NodeFooterRowTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterRowTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for NodeFooterRowTemplateSelectorProperty in the "Appearance " group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterRowTemplateSelector")]
		[Category("Appearance ")]
		public MarkupExtension NodeFooterRowTemplateSelector_Source { get { return GetSource_(TreeListView.NodeFooterRowTemplateSelectorProperty); } set { SetSource(TreeListView.NodeFooterRowTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterSummaryContentStyle"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryContentStyle")]
		public Style NodeFooterSummaryContentStyle { get { return GetValue<Style>(TreeListView.NodeFooterSummaryContentStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterSummaryContentStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with the Style-typed NodeFooterSummaryContentStyle. NodeFooterSummaryElementStyle,
		/// next, is a separate Style identifier.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryContentStyle")]
		public MarkupExtension NodeFooterSummaryContentStyle_Source { get { return GetSource_(TreeListView.NodeFooterSummaryContentStyleProperty); } set { SetSource(TreeListView.NodeFooterSummaryContentStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterSummaryElementStyle"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryElementStyle")]
		[Category("Appearance ")]
		public Style NodeFooterSummaryElementStyle { get { return GetValue<Style>(TreeListView.NodeFooterSummaryElementStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterSummaryElementStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for NodeFooterSummaryElementStyleProperty. Both attributes are on
		/// separate lines on both members of the pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryElementStyle")]
		[Category("Appearance ")]
		public MarkupExtension NodeFooterSummaryElementStyle_Source { get { return GetSource_(TreeListView.NodeFooterSummaryElementStyleProperty); } set { SetSource(TreeListView.NodeFooterSummaryElementStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterSummaryItemTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryItemTemplate")]
		public DataTemplate NodeFooterSummaryItemTemplate { get { return GetValue<DataTemplate>(TreeListView.NodeFooterSummaryItemTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterSummaryItemTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of NodeFooterSummaryItemTemplateProperty. It is the template member
		/// of the summary item pair; the selector follows.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryItemTemplate")]
		[Category("Appearance ")]
		public MarkupExtension NodeFooterSummaryItemTemplate_Source { get { return GetSource_(TreeListView.NodeFooterSummaryItemTemplateProperty); } set { SetSource(TreeListView.NodeFooterSummaryItemTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeFooterSummaryItemTemplateSelector"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryItemTemplateSelector")]
		public DataTemplateSelector NodeFooterSummaryItemTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.NodeFooterSummaryItemTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeFooterSummaryItemTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for NodeFooterSummaryItemTemplateSelectorProperty, the last NodeFooter*
		/// appearance pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeFooterSummaryItemTemplateSelector")]
		[Category("Appearance ")]
		public MarkupExtension NodeFooterSummaryItemTemplateSelector_Source { get { return GetSource_(TreeListView.NodeFooterSummaryItemTemplateSelectorProperty); } set { SetSource(TreeListView.NodeFooterSummaryItemTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeImageSelector"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "NodeImageSelector")]
		public TreeListNodeImageSelector NodeImageSelector { get { return GetValue<TreeListNodeImageSelector>(TreeListView.NodeImageSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeImageSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with NodeImageSelector, typed TreeListNodeImageSelector. It sits in Options View
		/// with ShowNodeImages and NodeImageSize.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "NodeImageSelector")]
		public MarkupExtension NodeImageSelector_Source { get { return GetSource_(TreeListView.NodeImageSelectorProperty); } set { SetSource(TreeListView.NodeImageSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeImageSize"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeImageSize")]
		[Category("Options View")]
		public Size NodeImageSize { get { return GetValue<Size>(TreeListView.NodeImageSizeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeImageSizeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for a Size-typed property. WPF's Size throws for negative width or
		/// height when constructed, so such values fail before reaching the typed setter;
		/// Size.Empty is another value the typed setter can receive.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "NodeImageSize")]
		public MarkupExtension NodeImageSize_Source { get { return GetSource_(TreeListView.NodeImageSizeProperty); } set { SetSource(TreeListView.NodeImageSizeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeSummaryGeneratorTemplate"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "NodeSummaryGeneratorTemplate")]
		public DataTemplate NodeSummaryGeneratorTemplate { get { return GetValue<DataTemplate>(TreeListView.NodeSummaryGeneratorTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeSummaryGeneratorTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of NodeSummaryGeneratorTemplateProperty. It is filed under Options
		/// Behavior, unlike most template members, which are filed under Appearance.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeSummaryGeneratorTemplate")]
		[Category("Options Behavior")]
		public MarkupExtension NodeSummaryGeneratorTemplate_Source { get { return GetSource_(TreeListView.NodeSummaryGeneratorTemplateProperty); } set { SetSource(TreeListView.NodeSummaryGeneratorTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.NodeSummarySource"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "NodeSummarySource")]
		public IEnumerable NodeSummarySource { get { return GetValue<IEnumerable>(TreeListView.NodeSummarySourceProperty, typeof(TreeListView)); } set { SetValue(TreeListView.NodeSummarySourceProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member's name ends in Source, hence Source_Source here. NodeSummarySource
		/// accepts any IEnumerable and is stored without inspection.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeSummarySource")]
		[Category("Options Behavior")]
		public MarkupExtension NodeSummarySource_Source { get { return GetSource_(TreeListView.NodeSummarySourceProperty); } set { SetSource(TreeListView.NodeSummarySourceProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ParentFieldName"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ParentFieldName")]
		[Category("Options Behavior")]
		public string ParentFieldName { get { return GetValue<string>(TreeListView.ParentFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ParentFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ParentFieldNameProperty, the counterpart of KeyFieldName in the
		/// key/parent string pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ParentFieldName")]
		[Category("Options Behavior")]
		public MarkupExtension ParentFieldName_Source { get { return GetSource_(TreeListView.ParentFieldNameProperty); } set { SetSource(TreeListView.ParentFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PasteAsChildNodes"/>" property.
		/// </summary>
		[Category("Options Copy"),DXTypedStyleDescription(typeof(TreeListView), "PasteAsChildNodes")]
		public bool PasteAsChildNodes { get { return GetValue<bool>(TreeListView.PasteAsChildNodesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PasteAsChildNodesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with PasteAsChildNodes in the Options Copy category, which it shares only with
		/// PasteMode.
		/// </summary>
		[Category("Options Copy"),DXTypedStyleDescription(typeof(TreeListView), "PasteAsChildNodes")]
		public MarkupExtension PasteAsChildNodes_Source { get { return GetSource_(TreeListView.PasteAsChildNodesProperty); } set { SetSource(TreeListView.PasteAsChildNodesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PasteMode"/>" property.
		/// </summary>
		[Category("Options Copy"),DXTypedStyleDescription(typeof(TreeListView), "PasteMode")]
		public PasteMode PasteMode { get { return GetValue<PasteMode>(TreeListView.PasteModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PasteModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for PasteModeProperty. Both attributes are on one line, and the property
		/// shares its name with its enum type.
		/// </summary>
		[Category("Options Copy"),DXTypedStyleDescription(typeof(TreeListView), "PasteMode")]
		public MarkupExtension PasteMode_Source { get { return GetSource_(TreeListView.PasteModeProperty); } set { SetSource(TreeListView.PasteModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PredefinedColorScaleFormats"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PredefinedColorScaleFormats")]
		[Category("Conditional Formatting")]
		public FormatInfoCollection PredefinedColorScaleFormats { get { return GetValue<FormatInfoCollection>(TreeListView.PredefinedColorScaleFormatsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PredefinedColorScaleFormatsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The first of four FormatInfoCollection pairs (ColorScale, DataBar, plain and IconSet).
		/// Each uses its own identifier, so replacing one collection leaves the others as they are.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedColorScaleFormats")]
		public MarkupExtension PredefinedColorScaleFormats_Source { get { return GetSource_(TreeListView.PredefinedColorScaleFormatsProperty); } set { SetSource(TreeListView.PredefinedColorScaleFormatsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PredefinedDataBarFormats"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedDataBarFormats")]
		public FormatInfoCollection PredefinedDataBarFormats { get { return GetValue<FormatInfoCollection>(TreeListView.PredefinedDataBarFormatsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PredefinedDataBarFormatsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of PredefinedDataBarFormatsProperty. The typed accessor returns the
		/// stored collection reference, so changes made to it in place would affect every reader of
		/// that same object.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PredefinedDataBarFormats")]
		[Category("Conditional Formatting")]
		public MarkupExtension PredefinedDataBarFormats_Source { get { return GetSource_(TreeListView.PredefinedDataBarFormatsProperty); } set { SetSource(TreeListView.PredefinedDataBarFormatsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PredefinedFormats"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedFormats")]
		public FormatInfoCollection PredefinedFormats { get { return GetValue<FormatInfoCollection>(TreeListView.PredefinedFormatsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PredefinedFormatsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for PredefinedFormatsProperty, the general-purpose member of the four
		/// predefined format collections.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedFormats")]
		public MarkupExtension PredefinedFormats_Source { get { return GetSource_(TreeListView.PredefinedFormatsProperty); } set { SetSource(TreeListView.PredefinedFormatsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PredefinedIconSetFormats"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedIconSetFormats")]
		public FormatInfoCollection PredefinedIconSetFormats { get { return GetValue<FormatInfoCollection>(TreeListView.PredefinedIconSetFormatsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PredefinedIconSetFormatsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for PredefinedIconSetFormatsProperty, the last FormatInfoCollection
		/// pair.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "PredefinedIconSetFormats")]
		public MarkupExtension PredefinedIconSetFormats_Source { get { return GetSource_(TreeListView.PredefinedIconSetFormatsProperty); } set { SetSource(TreeListView.PredefinedIconSetFormatsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintAllNodes"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintAllNodes")]
		[Category("Options Print")]
		public bool PrintAllNodes { get { return GetValue<bool>(TreeListView.PrintAllNodesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintAllNodesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with PrintAllNodes in Options Print. The on-screen expand state does not flow
		/// through this accessor; it stores only the flag.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintAllNodes")]
		public MarkupExtension PrintAllNodes_Source { get { return GetSource_(TreeListView.PrintAllNodesProperty); } set { SetSource(TreeListView.PrintAllNodesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintAutoWidth"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintAutoWidth")]
		[Category("Options Print")]
		public bool PrintAutoWidth { get { return GetValue<bool>(TreeListView.PrintAutoWidthProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintAutoWidthProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of PrintAutoWidthProperty, separate from the on-screen
		/// AutoWidthProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintAutoWidth")]
		[Category("Options Print")]
		public MarkupExtension PrintAutoWidth_Source { get { return GetSource_(TreeListView.PrintAutoWidthProperty); } set { SetSource(TreeListView.PrintAutoWidthProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintBandHeaders"/>" property.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintBandHeaders")]
		public bool PrintBandHeaders { get { return GetValue<bool>(TreeListView.PrintBandHeadersProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintBandHeadersProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for PrintBandHeadersProperty. PrintBandHeaderStyle, next, is in
		/// Appearance Print rather than Options Print.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintBandHeaders")]
		public MarkupExtension PrintBandHeaders_Source { get { return GetSource_(TreeListView.PrintBandHeadersProperty); } set { SetSource(TreeListView.PrintBandHeadersProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintBandHeaderStyle"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintBandHeaderStyle")]
		[Category("Appearance Print")]
		public Style PrintBandHeaderStyle { get { return GetValue<Style>(TreeListView.PrintBandHeaderStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintBandHeaderStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for PrintBandHeaderStyleProperty, the first member of the Appearance
		/// Print group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintBandHeaderStyle")]
		[Category("Appearance Print")]
		public MarkupExtension PrintBandHeaderStyle_Source { get { return GetSource_(TreeListView.PrintBandHeaderStyleProperty); } set { SetSource(TreeListView.PrintBandHeaderStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintColumnHeaders"/>" property.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintColumnHeaders")]
		public bool PrintColumnHeaders { get { return GetValue<bool>(TreeListView.PrintColumnHeadersProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintColumnHeadersProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of PrintColumnHeadersProperty, the column header counterpart of
		/// PrintBandHeaders.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintColumnHeaders")]
		public MarkupExtension PrintColumnHeaders_Source { get { return GetSource_(TreeListView.PrintColumnHeadersProperty); } set { SetSource(TreeListView.PrintColumnHeadersProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintColumnHeaderStyle"/>" property.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintColumnHeaderStyle")]
		public Style PrintColumnHeaderStyle { get { return GetValue<Style>(TreeListView.PrintColumnHeaderStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintColumnHeaderStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for PrintColumnHeaderStyleProperty in Appearance Print.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintColumnHeaderStyle")]
		[Category("Appearance Print")]
		public MarkupExtension PrintColumnHeaderStyle_Source { get { return GetSource_(TreeListView.PrintColumnHeaderStyleProperty); } set { SetSource(TreeListView.PrintColumnHeaderStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintExpandButtons"/>" property.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintExpandButtons")]
		public bool PrintExpandButtons { get { return GetValue<bool>(TreeListView.PrintExpandButtonsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintExpandButtonsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed PrintExpandButtons is a bool flag, but it is filed under Appearance Print,
		/// unlike the other print flags, which are under Options Print. A designer therefore shows
		/// it with the print styles.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintExpandButtons")]
		public MarkupExtension PrintExpandButtons_Source { get { return GetSource_(TreeListView.PrintExpandButtonsProperty); } set { SetSource(TreeListView.PrintExpandButtonsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintNodeFooters"/>" property.
		/// </summary>
		[Category("Options Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooters")]
		public bool PrintNodeFooters { get { return GetValue<bool>(TreeListView.PrintNodeFootersProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintNodeFootersProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for PrintNodeFootersProperty. PrintNodeFooterStyle and
		/// PrintNodeFooterTemplate, which follow, have their own identifiers.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooters")]
		[Category("Options Print")]
		public MarkupExtension PrintNodeFooters_Source { get { return GetSource_(TreeListView.PrintNodeFootersProperty); } set { SetSource(TreeListView.PrintNodeFootersProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintNodeFooterStyle"/>" property.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooterStyle")]
		public Style PrintNodeFooterStyle { get { return GetValue<Style>(TreeListView.PrintNodeFooterStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintNodeFooterStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of PrintNodeFooterStyleProperty, a Style-typed print setting.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooterStyle")]
		public MarkupExtension PrintNodeFooterStyle_Source { get { return GetSource_(TreeListView.PrintNodeFooterStyleProperty); } set { SetSource(TreeListView.PrintNodeFooterStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintNodeFooterTemplate"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooterTemplate")]
		[Category("Appearance Print")]
		public DataTemplate PrintNodeFooterTemplate { get { return GetValue<DataTemplate>(TreeListView.PrintNodeFooterTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintNodeFooterTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for PrintNodeFooterTemplateProperty, a DataTemplate in Appearance Print.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintNodeFooterTemplate")]
		[Category("Appearance Print")]
		public MarkupExtension PrintNodeFooterTemplate_Source { get { return GetSource_(TreeListView.PrintNodeFooterTemplateProperty); } set { SetSource(TreeListView.PrintNodeFooterTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintNodeImages"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintNodeImages")]
		[Category("Appearance Print")]
		public bool PrintNodeImages { get { return GetValue<bool>(TreeListView.PrintNodeImagesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintNodeImagesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with PrintNodeImages, another bool filed under Appearance Print rather than
		/// Options Print.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintNodeImages")]
		public MarkupExtension PrintNodeImages_Source { get { return GetSource_(TreeListView.PrintNodeImagesProperty); } set { SetSource(TreeListView.PrintNodeImagesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.PrintRowTemplate"/>" property.
		/// </summary>
		[Category("Appearance Print"),DXTypedStyleDescription(typeof(TreeListView), "PrintRowTemplate")]
		public DataTemplate PrintRowTemplate { get { return GetValue<DataTemplate>(TreeListView.PrintRowTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.PrintRowTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for PrintRowTemplateProperty, the last of the print pairs.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "PrintRowTemplate")]
		[Category("Appearance Print")]
		public MarkupExtension PrintRowTemplate_Source { get { return GetSource_(TreeListView.PrintRowTemplateProperty); } set { SetSource(TreeListView.PrintRowTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RestoreFocusOnExpand"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RestoreFocusOnExpand")]
		[Category("Options Behavior")]
		public bool RestoreFocusOnExpand { get { return GetValue<bool>(TreeListView.RestoreFocusOnExpandProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RestoreFocusOnExpandProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of RestoreFocusOnExpandProperty in Options Behavior.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "RestoreFocusOnExpand")]
		public MarkupExtension RestoreFocusOnExpand_Source { get { return GetSource_(TreeListView.RestoreFocusOnExpandProperty); } set { SetSource(TreeListView.RestoreFocusOnExpandProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RestoreTreeStateOnClearFilter"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RestoreTreeStateOnClearFilter")]
		[Category("Options Behavior")]
		public bool RestoreTreeStateOnClearFilter { get { return GetValue<bool>(TreeListView.RestoreTreeStateOnClearFilterProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RestoreTreeStateOnClearFilterProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for RestoreTreeStateOnClearFilterProperty. It is independent of
		/// ExpandNodesOnFiltering; each pair sets only its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RestoreTreeStateOnClearFilter")]
		[Category("Options Behavior")]
		public MarkupExtension RestoreTreeStateOnClearFilter_Source { get { return GetSource_(TreeListView.RestoreTreeStateOnClearFilterProperty); } set { SetSource(TreeListView.RestoreTreeStateOnClearFilterProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RightDataAreaIndent"/>" property.
		/// </summary>
		[Browsable(false),DXTypedStyleDescription(typeof(TreeListView), "RightDataAreaIndent")]
		public double RightDataAreaIndent { get { return GetValue<double>(TreeListView.RightDataAreaIndentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RightDataAreaIndentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Browsable(false) hides this pair, which mirrors LeftDataAreaIndent. The typed accessor
		/// is a double with no range check here.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RightDataAreaIndent")]
		[Browsable(false)]
		public MarkupExtension RightDataAreaIndent_Source { get { return GetSource_(TreeListView.RightDataAreaIndentProperty); } set { SetSource(TreeListView.RightDataAreaIndentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RootValue"/>" property.
		/// </summary>
		[Category("Options Behavior"),DXTypedStyleDescription(typeof(TreeListView), "RootValue")]
		public Object RootValue { get { return GetValue<Object>(TreeListView.RootValueProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RootValueProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with RootValue, typed Object. GetValue&lt;Object&gt; places no type restriction on
		/// the value, so a null, a boxed number or a string can all be stored, and the accessor
		/// makes no comparison against KeyFieldName.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RootValue")]
		[Category("Options Behavior")]
		public MarkupExtension RootValue_Source { get { return GetSource_(TreeListView.RootValueProperty); } set { SetSource(TreeListView.RootValueProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowDecorationTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowDecorationTemplate")]
		public ControlTemplate RowDecorationTemplate { get { return GetValue<ControlTemplate>(TreeListView.RowDecorationTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowDecorationTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for RowDecorationTemplateProperty, a ControlTemplate-typed pair.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowDecorationTemplate")]
		public MarkupExtension RowDecorationTemplate_Source { get { return GetSource_(TreeListView.RowDecorationTemplateProperty); } set { SetSource(TreeListView.RowDecorationTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowDetailsTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowDetailsTemplate")]
		public DataTemplate RowDetailsTemplate { get { return GetValue<DataTemplate>(TreeListView.RowDetailsTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowDetailsTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of RowDetailsTemplateProperty. The selector and visibility mode
		/// pairs that follow are separate identifiers.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowDetailsTemplate")]
		[Category("Appearance ")]
		public MarkupExtension RowDetailsTemplate_Source { get { return GetSource_(TreeListView.RowDetailsTemplateProperty); } set { SetSource(TreeListView.RowDetailsTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowDetailsTemplateSelector"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowDetailsTemplateSelector")]
		public DataTemplateSelector RowDetailsTemplateSelector { get { return GetValue<DataTemplateSelector>(TreeListView.RowDetailsTemplateSelectorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowDetailsTemplateSelectorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for RowDetailsTemplateSelectorProperty in the "Appearance " group.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowDetailsTemplateSelector")]
		public MarkupExtension RowDetailsTemplateSelector_Source { get { return GetSource_(TreeListView.RowDetailsTemplateSelectorProperty); } set { SetSource(TreeListView.RowDetailsTemplateSelectorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowDetailsVisibilityMode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowDetailsVisibilityMode")]
		public RowDetailsVisibilityMode RowDetailsVisibilityMode { get { return GetValue<RowDetailsVisibilityMode>(TreeListView.RowDetailsVisibilityModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowDetailsVisibilityModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Neither member of this pair carries a Category, unlike the other row details members, so
		/// this pair falls into the default designer group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowDetailsVisibilityMode")]
		public MarkupExtension RowDetailsVisibilityMode_Source { get { return GetSource_(TreeListView.RowDetailsVisibilityModeProperty); } set { SetSource(TreeListView.RowDetailsVisibilityModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowIndent"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "RowIndent")]
		public double RowIndent { get { return GetValue<double>(TreeListView.RowIndentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowIndentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for RowIndentProperty, a double in Options View. ShowRootIndent is a
		/// separate flag.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "RowIndent")]
		public MarkupExtension RowIndent_Source { get { return GetSource_(TreeListView.RowIndentProperty); } set { SetSource(TreeListView.RowIndentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowIndicatorContentTemplate"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowIndicatorContentTemplate")]
		public DataTemplate RowIndicatorContentTemplate { get { return GetValue<DataTemplate>(TreeListView.RowIndicatorContentTemplateProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowIndicatorContentTemplateProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of RowIndicatorContentTemplateProperty, a DataTemplate used for the
		/// indicator area configured by ShowIndicator and IndicatorWidth.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowIndicatorContentTemplate")]
		[Category("Appearance ")]
		public MarkupExtension RowIndicatorContentTemplate_Source { get { return GetSource_(TreeListView.RowIndicatorContentTemplateProperty); } set { SetSource(TreeListView.RowIndicatorContentTemplateProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowMinHeight"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowMinHeight")]
		public double RowMinHeight { get { return GetValue<double>(TreeListView.RowMinHeightProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowMinHeightProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for RowMinHeightProperty. It is separate from
		/// HeaderPanelMinHeightProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowMinHeight")]
		[Category("Appearance ")]
		public MarkupExtension RowMinHeight_Source { get { return GetSource_(TreeListView.RowMinHeightProperty); } set { SetSource(TreeListView.RowMinHeightProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowPresenterMargin"/>" property.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),DXTypedStyleDescription(typeof(TreeListView), "RowPresenterMargin")]
		public Thickness RowPresenterMargin { get { return GetValue<Thickness>(TreeListView.RowPresenterMarginProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowPresenterMarginProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Both members hide from designers and IntelliSense through Browsable(false) and
		/// EditorBrowsable(Never). The typed member is a Thickness struct, so its four sides are
		/// copied on each read.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowPresenterMargin")]
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension RowPresenterMargin_Source { get { return GetSource_(TreeListView.RowPresenterMarginProperty); } set { SetSource(TreeListView.RowPresenterMarginProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.RowStyle"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "RowStyle")]
		public Style RowStyle { get { return GetValue<Style>(TreeListView.RowStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.RowStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for RowStyleProperty, a Style-typed pair in the "Appearance " group.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowStyle")]
		[Category("Appearance ")]
		public MarkupExtension RowStyle_Source { get { return GetSource_(TreeListView.RowStyleProperty); } set { SetSource(TreeListView.RowStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ScrollAnimationDuration"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ScrollAnimationDuration")]
		public double ScrollAnimationDuration { get { return GetValue<double>(TreeListView.ScrollAnimationDurationProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ScrollAnimationDurationProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member is a double, not a Duration like the conditional formatting timings, so
		/// its value is a plain number with no Automatic or Forever form.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ScrollAnimationDuration")]
		public MarkupExtension ScrollAnimationDuration_Source { get { return GetSource_(TreeListView.ScrollAnimationDurationProperty); } set { SetSource(TreeListView.ScrollAnimationDurationProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ScrollAnimationMode"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ScrollAnimationMode")]
		public ScrollAnimationMode ScrollAnimationMode { get { return GetValue<ScrollAnimationMode>(TreeListView.ScrollAnimationModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ScrollAnimationModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ScrollAnimationModeProperty, together with AllowScrollAnimation
		/// and ScrollAnimationDuration in Options View.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollAnimationMode")]
		[Category("Options View")]
		public MarkupExtension ScrollAnimationMode_Source { get { return GetSource_(TreeListView.ScrollAnimationModeProperty); } set { SetSource(TreeListView.ScrollAnimationModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ScrollBarAnnotationMode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollBarAnnotationMode")]
		[Category("Appearance ")]
		public ScrollBarAnnotationMode? ScrollBarAnnotationMode { get { return GetValue<ScrollBarAnnotationMode?>(TreeListView.ScrollBarAnnotationModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ScrollBarAnnotationModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with a nullable enum. GetValue&lt;ScrollBarAnnotationMode?&gt; allows null besides
		/// the enum values, so a style can carry an explicit null.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollBarAnnotationMode")]
		[Category("Appearance ")]
		public MarkupExtension ScrollBarAnnotationMode_Source { get { return GetSource_(TreeListView.ScrollBarAnnotationModeProperty); } set { SetSource(TreeListView.ScrollBarAnnotationModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ScrollBarAnnotationsAppearance"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollBarAnnotationsAppearance")]
		[Category("Appearance ")]
		public ScrollBarAnnotationsAppearance ScrollBarAnnotationsAppearance { get { return GetValue<ScrollBarAnnotationsAppearance>(TreeListView.ScrollBarAnnotationsAppearanceProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ScrollBarAnnotationsAppearanceProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ScrollBarAnnotationsAppearanceProperty. The
		/// ScrollBarAnnotationsCreating event near the end of the class is a separate routed event,
		/// not linked by this accessor.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollBarAnnotationsAppearance")]
		[Category("Appearance ")]
		public MarkupExtension ScrollBarAnnotationsAppearance_Source { get { return GetSource_(TreeListView.ScrollBarAnnotationsAppearanceProperty); } set { SetSource(TreeListView.ScrollBarAnnotationsAppearanceProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowAutoFilterRow"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowAutoFilterRow")]
		[Category("Options Filter")]
		public bool ShowAutoFilterRow { get { return GetValue<bool>(TreeListView.ShowAutoFilterRowProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowAutoFilterRowProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ShowAutoFilterRowProperty in Options Filter. AutoFilterRowCellStyle
		/// is a separate Style pair in Appearance.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowAutoFilterRow")]
		[Category("Options Filter")]
		public MarkupExtension ShowAutoFilterRow_Source { get { return GetSource_(TreeListView.ShowAutoFilterRowProperty); } set { SetSource(TreeListView.ShowAutoFilterRowProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowBandsInCustomizationForm"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "ShowBandsInCustomizationForm")]
		public bool ShowBandsInCustomizationForm { get { return GetValue<bool>(TreeListView.ShowBandsInCustomizationFormProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowBandsInCustomizationFormProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ShowBandsInCustomizationFormProperty, a band flag in Options
		/// Bands.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowBandsInCustomizationForm")]
		[Category("Options Bands")]
		public MarkupExtension ShowBandsInCustomizationForm_Source { get { return GetSource_(TreeListView.ShowBandsInCustomizationFormProperty); } set { SetSource(TreeListView.ShowBandsInCustomizationFormProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowBandsPanel"/>" property.
		/// </summary>
		[Category("Options Bands"),DXTypedStyleDescription(typeof(TreeListView), "ShowBandsPanel")]
		public bool ShowBandsPanel { get { return GetValue<bool>(TreeListView.ShowBandsPanelProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowBandsPanelProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ShowBandsPanelProperty, the last band flag before the general Show*
		/// flags.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowBandsPanel")]
		[Category("Options Bands")]
		public MarkupExtension ShowBandsPanel_Source { get { return GetSource_(TreeListView.ShowBandsPanelProperty); } set { SetSource(TreeListView.ShowBandsPanelProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowCheckboxes"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowCheckboxes")]
		public bool ShowCheckboxes { get { return GetValue<bool>(TreeListView.ShowCheckboxesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowCheckboxesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with ShowCheckboxes. CheckBoxFieldName and CheckBoxValueConverter are separate
		/// members and are not filled in here.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowCheckboxes")]
		public MarkupExtension ShowCheckboxes_Source { get { return GetSource_(TreeListView.ShowCheckboxesProperty); } set { SetSource(TreeListView.ShowCheckboxesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowCriteriaInAutoFilterRow"/>" property.
		/// </summary>
		[Category("Options Filter"),DXTypedStyleDescription(typeof(TreeListView), "ShowCriteriaInAutoFilterRow")]
		public bool ShowCriteriaInAutoFilterRow { get { return GetValue<bool>(TreeListView.ShowCriteriaInAutoFilterRowProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowCriteriaInAutoFilterRowProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ShowCriteriaInAutoFilterRowProperty, the last of the Options Filter
		/// members.
		/// </summary>
		[Category("Options Filter"),DXTypedStyleDescription(typeof(TreeListView), "ShowCriteriaInAutoFilterRow")]
		public MarkupExtension ShowCriteriaInAutoFilterRow_Source { get { return GetSource_(TreeListView.ShowCriteriaInAutoFilterRowProperty); } set { SetSource(TreeListView.ShowCriteriaInAutoFilterRowProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowDataNavigator"/>" property.
		/// </summary>
		[Category("View"),DXTypedStyleDescription(typeof(TreeListView), "ShowDataNavigator")]
		public bool ShowDataNavigator { get { return GetValue<bool>(TreeListView.ShowDataNavigatorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowDataNavigatorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The only pair filed under the category "View", as opposed to "Options View", so it
		/// appears under its own designer heading.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowDataNavigator")]
		[Category("View")]
		public MarkupExtension ShowDataNavigator_Source { get { return GetSource_(TreeListView.ShowDataNavigatorProperty); } set { SetSource(TreeListView.ShowDataNavigatorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowEditFormOnDoubleClick"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnDoubleClick")]
		[Category("Editing")]
		public bool ShowEditFormOnDoubleClick { get { return GetValue<bool>(TreeListView.ShowEditFormOnDoubleClickProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowEditFormOnDoubleClickProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ShowEditFormOnDoubleClickProperty. It is the first of four
		/// Show/EditForm flags in Editing, each with its own identifier.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnDoubleClick")]
		public MarkupExtension ShowEditFormOnDoubleClick_Source { get { return GetSource_(TreeListView.ShowEditFormOnDoubleClickProperty); } set { SetSource(TreeListView.ShowEditFormOnDoubleClickProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowEditFormOnEnterKey"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnEnterKey")]
		[Category("Editing")]
		public bool ShowEditFormOnEnterKey { get { return GetValue<bool>(TreeListView.ShowEditFormOnEnterKeyProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowEditFormOnEnterKeyProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ShowEditFormOnEnterKeyProperty in the Editing group.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnEnterKey")]
		public MarkupExtension ShowEditFormOnEnterKey_Source { get { return GetSource_(TreeListView.ShowEditFormOnEnterKeyProperty); } set { SetSource(TreeListView.ShowEditFormOnEnterKeyProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowEditFormOnF2Key"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnF2Key")]
		[Category("Editing")]
		public bool ShowEditFormOnF2Key { get { return GetValue<bool>(TreeListView.ShowEditFormOnF2KeyProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowEditFormOnF2KeyProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ShowEditFormOnF2KeyProperty. Both attributes are on separate lines
		/// on both members.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormOnF2Key")]
		[Category("Editing")]
		public MarkupExtension ShowEditFormOnF2Key_Source { get { return GetSource_(TreeListView.ShowEditFormOnF2KeyProperty); } set { SetSource(TreeListView.ShowEditFormOnF2KeyProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowEditFormUpdateCancelButtons"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormUpdateCancelButtons")]
		[Category("Editing")]
		public bool ShowEditFormUpdateCancelButtons { get { return GetValue<bool>(TreeListView.ShowEditFormUpdateCancelButtonsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowEditFormUpdateCancelButtonsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ShowEditFormUpdateCancelButtonsProperty, the last Editing pair.
		/// </summary>
		[Category("Editing"),DXTypedStyleDescription(typeof(TreeListView), "ShowEditFormUpdateCancelButtons")]
		public MarkupExtension ShowEditFormUpdateCancelButtons_Source { get { return GetSource_(TreeListView.ShowEditFormUpdateCancelButtonsProperty); } set { SetSource(TreeListView.ShowEditFormUpdateCancelButtonsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowExpandButtons"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowExpandButtons")]
		public bool ShowExpandButtons { get { return GetValue<bool>(TreeListView.ShowExpandButtonsProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowExpandButtonsProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ShowExpandButtonsProperty. PrintExpandButtons is the separate
		/// print-time identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowExpandButtons")]
		[Category("Options View")]
		public MarkupExtension ShowExpandButtons_Source { get { return GetSource_(TreeListView.ShowExpandButtonsProperty); } set { SetSource(TreeListView.ShowExpandButtonsProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowHorizontalLines"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowHorizontalLines")]
		public bool ShowHorizontalLines { get { return GetValue<bool>(TreeListView.ShowHorizontalLinesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowHorizontalLinesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with ShowHorizontalLines; ShowVerticalLines further down is a separate identifier.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowHorizontalLines")]
		public MarkupExtension ShowHorizontalLines_Source { get { return GetSource_(TreeListView.ShowHorizontalLinesProperty); } set { SetSource(TreeListView.ShowHorizontalLinesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowIndicator"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowIndicator")]
		[Category("Options View")]
		public bool ShowIndicator { get { return GetValue<bool>(TreeListView.ShowIndicatorProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowIndicatorProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ShowIndicatorProperty in Options View.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowIndicator")]
		[Category("Options View")]
		public MarkupExtension ShowIndicator_Source { get { return GetSource_(TreeListView.ShowIndicatorProperty); } set { SetSource(TreeListView.ShowIndicatorProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowNodeFooters"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "ShowNodeFooters")]
		public bool ShowNodeFooters { get { return GetValue<bool>(TreeListView.ShowNodeFootersProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowNodeFootersProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ShowNodeFootersProperty. It is filed under "Appearance ", while
		/// PrintNodeFooters is under Options Print.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "ShowNodeFooters")]
		public MarkupExtension ShowNodeFooters_Source { get { return GetSource_(TreeListView.ShowNodeFootersProperty); } set { SetSource(TreeListView.ShowNodeFootersProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowNodeImages"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowNodeImages")]
		public bool ShowNodeImages { get { return GetValue<bool>(TreeListView.ShowNodeImagesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowNodeImagesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for ShowNodeImagesProperty, one of the node image members together with
		/// ImageFieldName and NodeImageSize.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowNodeImages")]
		public MarkupExtension ShowNodeImages_Source { get { return GetSource_(TreeListView.ShowNodeImagesProperty); } set { SetSource(TreeListView.ShowNodeImagesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowRootIndent"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowRootIndent")]
		public bool ShowRootIndent { get { return GetValue<bool>(TreeListView.ShowRootIndentProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowRootIndentProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for ShowRootIndentProperty in Options View.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowRootIndent")]
		public MarkupExtension ShowRootIndent_Source { get { return GetSource_(TreeListView.ShowRootIndentProperty); } set { SetSource(TreeListView.ShowRootIndentProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowTreeIndentAsCellPart"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowTreeIndentAsCellPart")]
		[Category("Appearance ")]
		public DefaultBoolean ShowTreeIndentAsCellPart { get { return GetValue<DefaultBoolean>(TreeListView.ShowTreeIndentAsCellPartProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowTreeIndentAsCellPartProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with a DefaultBoolean-typed accessor from DevExpress.Utils rather than bool, so
		/// this setting is not a plain two-state flag like the surrounding Show* members.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "ShowTreeIndentAsCellPart")]
		public MarkupExtension ShowTreeIndentAsCellPart_Source { get { return GetSource_(TreeListView.ShowTreeIndentAsCellPartProperty); } set { SetSource(TreeListView.ShowTreeIndentAsCellPartProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.ShowVerticalLines"/>" property.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowVerticalLines")]
		public bool ShowVerticalLines { get { return GetValue<bool>(TreeListView.ShowVerticalLinesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.ShowVerticalLinesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of ShowVerticalLinesProperty, the vertical counterpart of
		/// ShowHorizontalLines.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "ShowVerticalLines")]
		public MarkupExtension ShowVerticalLines_Source { get { return GetSource_(TreeListView.ShowVerticalLinesProperty); } set { SetSource(TreeListView.ShowVerticalLinesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.SwitchToCompactModeWidth"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "SwitchToCompactModeWidth")]
		public double SwitchToCompactModeWidth { get { return GetValue<double>(TreeListView.SwitchToCompactModeWidthProperty, typeof(TreeListView)); } set { SetValue(TreeListView.SwitchToCompactModeWidthProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for SwitchToCompactModeWidthProperty. The typed double is stored without
		/// a range check.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "SwitchToCompactModeWidth")]
		[Category("Appearance ")]
		public MarkupExtension SwitchToCompactModeWidth_Source { get { return GetSource_(TreeListView.SwitchToCompactModeWidthProperty); } set { SetSource(TreeListView.SwitchToCompactModeWidthProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.TreeColumnFieldName"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "TreeColumnFieldName")]
		public string TreeColumnFieldName { get { return GetValue<string>(TreeListView.TreeColumnFieldNameProperty, typeof(TreeListView)); } set { SetValue(TreeListView.TreeColumnFieldNameProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for TreeColumnFieldNameProperty. It is filed under "Appearance ", while
		/// the other field-name strings are under Options Behavior.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "TreeColumnFieldName")]
		public MarkupExtension TreeColumnFieldName_Source { get { return GetSource_(TreeListView.TreeColumnFieldNameProperty); } set { SetSource(TreeListView.TreeColumnFieldNameProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.TreeDerivationMode"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "TreeDerivationMode")]
		[Category("Options Behavior")]
		public TreeDerivationMode TreeDerivationMode { get { return GetValue<TreeDerivationMode>(TreeListView.TreeDerivationModeProperty, typeof(TreeListView)); } set { SetValue(TreeListView.TreeDerivationModeProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of TreeDerivationModeProperty, which shares its name with its enum
		/// type.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "TreeDerivationMode")]
		[Category("Options Behavior")]
		public MarkupExtension TreeDerivationMode_Source { get { return GetSource_(TreeListView.TreeDerivationModeProperty); } set { SetSource(TreeListView.TreeDerivationModeProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.TreeLineStyle"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "TreeLineStyle")]
		[Category("Options View")]
		public TreeListLineStyle TreeLineStyle { get { return GetValue<TreeListLineStyle>(TreeListView.TreeLineStyleProperty, typeof(TreeListView)); } set { SetValue(TreeListView.TreeLineStyleProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// The typed member is named TreeLineStyle but its type is TreeListLineStyle, an enum
		/// rather than a WPF Style. The identifier TreeLineStyleProperty is what ties this source
		/// member to it.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "TreeLineStyle")]
		public MarkupExtension TreeLineStyle_Source { get { return GetSource_(TreeListView.TreeLineStyleProperty); } set { SetSource(TreeListView.TreeLineStyleProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.UseConstantDataBarAnimationSpeed"/>" property.
		/// </summary>
		[Category("Conditional Formatting"),DXTypedStyleDescription(typeof(TreeListView), "UseConstantDataBarAnimationSpeed")]
		public bool UseConstantDataBarAnimationSpeed { get { return GetValue<bool>(TreeListView.UseConstantDataBarAnimationSpeedProperty, typeof(TreeListView)); } set { SetValue(TreeListView.UseConstantDataBarAnimationSpeedProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Source accessor for UseConstantDataBarAnimationSpeedProperty, the last Conditional
		/// Formatting pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "UseConstantDataBarAnimationSpeed")]
		[Category("Conditional Formatting")]
		public MarkupExtension UseConstantDataBarAnimationSpeed_Source { get { return GetSource_(TreeListView.UseConstantDataBarAnimationSpeedProperty); } set { SetSource(TreeListView.UseConstantDataBarAnimationSpeedProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.UseEvenRowBackground"/>" property.
		/// </summary>
		[Category("Appearance "),DXTypedStyleDescription(typeof(TreeListView), "UseEvenRowBackground")]
		public bool UseEvenRowBackground { get { return GetValue<bool>(TreeListView.UseEvenRowBackgroundProperty, typeof(TreeListView)); } set { SetValue(TreeListView.UseEvenRowBackgroundProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Extension route for UseEvenRowBackgroundProperty, a bool kept apart from the
		/// EvenRowBackground brush.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "UseEvenRowBackground")]
		[Category("Appearance ")]
		public MarkupExtension UseEvenRowBackground_Source { get { return GetSource_(TreeListView.UseEvenRowBackgroundProperty); } set { SetSource(TreeListView.UseEvenRowBackgroundProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.UseIndicatorForSelection"/>" property.
		/// </summary>
		[Category("Options Selection"),DXTypedStyleDescription(typeof(TreeListView), "UseIndicatorForSelection")]
		public bool UseIndicatorForSelection { get { return GetValue<bool>(TreeListView.UseIndicatorForSelectionProperty, typeof(TreeListView)); } set { SetValue(TreeListView.UseIndicatorForSelectionProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// MarkupExtension side of UseIndicatorForSelectionProperty, the only pair in Options
		/// Selection without an Obsolete attribute.
		/// </summary>
		[Category("Options Selection"),DXTypedStyleDescription(typeof(TreeListView), "UseIndicatorForSelection")]
		public MarkupExtension UseIndicatorForSelection_Source { get { return GetSource_(TreeListView.UseIndicatorForSelectionProperty); } set { SetSource(TreeListView.UseIndicatorForSelectionProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.UseLightweightTemplates"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "UseLightweightTemplates")]
		[Category("Options View")]
		public UseLightweightTemplates? UseLightweightTemplates { get { return GetValue<UseLightweightTemplates?>(TreeListView.UseLightweightTemplatesProperty, typeof(TreeListView)); } set { SetValue(TreeListView.UseLightweightTemplatesProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Pairs with a nullable enum whose type and property both bear the name
		/// UseLightweightTemplates. Null is a storable value through
		/// GetValue&lt;UseLightweightTemplates?&gt;.
		/// </summary>
		[Category("Options View"),DXTypedStyleDescription(typeof(TreeListView), "UseLightweightTemplates")]
		public MarkupExtension UseLightweightTemplates_Source { get { return GetSource_(TreeListView.UseLightweightTemplatesProperty); } set { SetSource(TreeListView.UseLightweightTemplatesProperty, value); }}
		#endregion
		/// <summary>
		/// Gets or sets the "<see cref="P:DevExpress.Xpf.Grid.TreeListView.VerticalScrollbarVisibility"/>" property.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "VerticalScrollbarVisibility")]
		public ScrollBarVisibility VerticalScrollbarVisibility { get { return GetValue<ScrollBarVisibility>(TreeListView.VerticalScrollbarVisibilityProperty, typeof(TreeListView)); } set { SetValue(TreeListView.VerticalScrollbarVisibilityProperty, value); } }
		#region ObsoleteCode
		/// <summary>
		/// Uncategorized like HorizontalScrollbarVisibility, and typed with the same WPF
		/// ScrollBarVisibility enum but a separate identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "VerticalScrollbarVisibility")]
		public MarkupExtension VerticalScrollbarVisibility_Source { get { return GetSource_(TreeListView.VerticalScrollbarVisibilityProperty); } set { SetSource(TreeListView.VerticalScrollbarVisibilityProperty, value); }}
		#endregion
		/// <summary>
		/// Occurs after any cell values have been changed.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CellValueChanged")]
		[Category("Behavior")]
		public event TreeListCellValueChangedEventHandler CellValueChanged { add { AddHandler(TreeListView.CellValueChangedEvent, value); } remove { RemoveHandler(TreeListView.CellValueChangedEvent, value); } }
		/// <summary>
		/// Occurs before any cell value is changed.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CellValueChanging")]
		[Category("Behavior")]
		public event TreeListCellValueChangedEventHandler CellValueChanging { add { AddHandler(TreeListView.CellValueChangingEvent, value); } remove { RemoveHandler(TreeListView.CellValueChangingEvent, value); } }
		/// <summary>
		/// Occurs before the selected rows are copied to the Clipboard.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CopyingToClipboard")]
		[Category("Behavior"),Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the TreeList.CopyingToClipboard event instead", false)]
		public event TreeListCopyingToClipboardEventHandler CopyingToClipboard { add { AddHandler(TreeListView.CopyingToClipboardEvent, value); } remove { RemoveHandler(TreeListView.CopyingToClipboardEvent, value); } }
		/// <summary>
		/// Occurs when the <see cref="P:DevExpress.Xpf.Grid.TreeListView.BestFitMode" /> property's value is set to the <see cref="F:DevExpress.Xpf.Grid.BestFitMode.Custom" />.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CustomBestFit")]
		[Category("BestFit")]
		public event TreeListCustomBestFitEventHandler CustomBestFit { add { AddHandler(TreeListView.CustomBestFitEvent, value); } remove { RemoveHandler(TreeListView.CustomBestFitEvent, value); } }
		/// <summary>
		/// Subscriptions go straight to AddHandler and RemoveHandler with
		/// CustomScrollAnimationEvent; no delegate field exists in this class. It is filed under
		/// Options View with the scroll animation properties.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "CustomScrollAnimation")]
		[Category("Options View")]
		public event CustomScrollAnimationEventHandler CustomScrollAnimation { add { AddHandler(TreeListView.CustomScrollAnimationEvent, value); } remove { RemoveHandler(TreeListView.CustomScrollAnimationEvent, value); } }
		/// <summary>
		/// Typed with the plain WPF RoutedEventHandler, so handlers receive basic RoutedEventArgs
		/// and no sort-specific data. It pairs with StartSorting below, which also uses
		/// RoutedEventHandler.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "EndSorting")]
		[Category("Events")]
		public event RoutedEventHandler EndSorting { add { AddHandler(TreeListView.EndSortingEvent, value); } remove { RemoveHandler(TreeListView.EndSortingEvent, value); } }
		/// <summary>
		/// Uses the same TreeListEditorEventHandler delegate type as ShownEditor, but a different
		/// routed event identifier, so a handler must be attached to each event it should receive.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "HiddenEditor")]
		[Category("Behavior")]
		public event TreeListEditorEventHandler HiddenEditor { add { AddHandler(TreeListView.HiddenEditorEvent, value); } remove { RemoveHandler(TreeListView.HiddenEditorEvent, value); } }
		/// <summary>
		/// Occurs when the value of a node field specified in the <see cref="P:DevExpress.Xpf.Grid.TreeListView.KeyFieldName" />, <see cref="P:DevExpress.Xpf.Grid.TreeListView.ParentFieldName" />, or <see cref="P:DevExpress.Xpf.Grid.TreeListView.ChildNodesSelector" /> property is not valid.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "InvalidNodeException")]
		[Category("Events")]
		public event TreeListInvalidNodeExceptionEventHandler InvalidNodeException { add { AddHandler(TreeListView.InvalidNodeExceptionEvent, value); } remove { RemoveHandler(TreeListView.InvalidNodeExceptionEvent, value); } }
		/// <summary>
		/// Occurs after the check state of a tree list node changes.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeCheckStateChanged")]
		[Category("Events")]
		public event TreeListNodeEventHandler NodeCheckStateChanged { add { AddHandler(TreeListView.NodeCheckStateChangedEvent, value); } remove { RemoveHandler(TreeListView.NodeCheckStateChangedEvent, value); } }
		/// <summary>
		/// Occurs after a node has been collapsed.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeCollapsed")]
		[Category("Events")]
		public event TreeListNodeEventHandler NodeCollapsed { add { AddHandler(TreeListView.NodeCollapsedEvent, value); } remove { RemoveHandler(TreeListView.NodeCollapsedEvent, value); } }
		/// <summary>
		/// Occurs while collapsing the node, before it collapses.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeCollapsing")]
		[Category("Events")]
		public event TreeListNodeAllowEventHandler NodeCollapsing { add { AddHandler(TreeListView.NodeCollapsingEvent, value); } remove { RemoveHandler(TreeListView.NodeCollapsingEvent, value); } }
		/// <summary>
		/// Occurs after node has been expanded.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeExpanded")]
		[Category("Events")]
		public event TreeListNodeEventHandler NodeExpanded { add { AddHandler(TreeListView.NodeExpandedEvent, value); } remove { RemoveHandler(TreeListView.NodeExpandedEvent, value); } }
		/// <summary>
		/// Occurs while expanding the node, before it expands.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "NodeExpanding")]
		[Category("Events")]
		public event TreeListNodeAllowEventHandler NodeExpanding { add { AddHandler(TreeListView.NodeExpandingEvent, value); } remove { RemoveHandler(TreeListView.NodeExpandingEvent, value); } }
		/// <summary>
		/// Occurs when the user double-clicks a node.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "RowDoubleClick")]
		[Category("Behavior")]
		public event RowDoubleClickEventHandler RowDoubleClick { add { AddHandler(TreeListView.RowDoubleClickEvent, value); } remove { RemoveHandler(TreeListView.RowDoubleClickEvent, value); } }
		/// <summary>
		/// No Category attribute, so designers list it under the default group, unlike the
		/// surrounding events. Add and remove forward to ScrollBarAnnotationsCreatingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ScrollBarAnnotationsCreating")]
		public event ScrollBarAnnotationsCreatingEventHandler ScrollBarAnnotationsCreating { add { AddHandler(TreeListView.ScrollBarAnnotationsCreatingEvent, value); } remove { RemoveHandler(TreeListView.ScrollBarAnnotationsCreatingEvent, value); } }
		/// <summary>
		/// Occurs after the selection has been changed in the multiple selection mode.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "SelectionChanged")]
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never),Obsolete("Use the TreeListControl.SelectionChanged event instead", false)]
		public event TreeListSelectionChangedEventHandler SelectionChanged { add { AddHandler(TreeListView.SelectionChangedEvent, value); } remove { RemoveHandler(TreeListView.SelectionChangedEvent, value); } }
		/// <summary>
		/// Occurs before an editor (the in-place or edit form editor) is activated.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowingEditor")]
		[Category("Behavior")]
		public event TreeListShowingEditorEventHandler ShowingEditor { add { AddHandler(TreeListView.ShowingEditorEvent, value); } remove { RemoveHandler(TreeListView.ShowingEditorEvent, value); } }
		/// <summary>
		/// Handlers are registered through AddHandler with ShowingNodeFooterEvent and removed
		/// through RemoveHandler with the same identifier, so detaching requires the same delegate
		/// instance that was attached.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShowingNodeFooter")]
		[Category("Behavior")]
		public event TreeListShowingNodeFooterEventHandler ShowingNodeFooter { add { AddHandler(TreeListView.ShowingNodeFooterEvent, value); } remove { RemoveHandler(TreeListView.ShowingNodeFooterEvent, value); } }
		/// <summary>
		/// Occurs after an editor (the in-place or edit form editor) has been activated.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ShownEditor")]
		[Category("Behavior")]
		public event TreeListEditorEventHandler ShownEditor { add { AddHandler(TreeListView.ShownEditorEvent, value); } remove { RemoveHandler(TreeListView.ShownEditorEvent, value); } }
		/// <summary>
		/// Routed-event counterpart of EndSorting, above, with the same RoutedEventHandler type but
		/// its own identifier. It is filed under Events, while most editor events are under
		/// Behavior.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "StartSorting")]
		[Category("Events")]
		public event RoutedEventHandler StartSorting { add { AddHandler(TreeListView.StartSortingEvent, value); } remove { RemoveHandler(TreeListView.StartSortingEvent, value); } }
		/// <summary>
		/// Occurs after the node has been edited in a data row or in the edit form and before it has been submitted to the data source.
		/// </summary>
		[DXTypedStyleDescription(typeof(TreeListView), "ValidateNode")]
		[Category("Events")]
		public event TreeListNodeValidationEventHandler ValidateNode { add { AddHandler(TreeListView.ValidateNodeEvent, value); } remove { RemoveHandler(TreeListView.ValidateNodeEvent, value); } }
	}
}
