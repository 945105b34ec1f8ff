/*
 * Exposes the grouping, group-summary, print, animation and editing-event settings of a
 * GridViewBase as strongly typed members of a style object, so a style for that view can be
 * written with ordinary properties and events. Each typed property forwards to the inherited
 * GetValue<T> and SetValue with the matching GridViewBase dependency property identifier. Its
 * _Source twin forwards a MarkupExtension to GetSource_ and SetSource under that same identifier.
 * Each event hands its handler to AddHandler and RemoveHandler with the view's event identifier,
 * and GetTargetType names GridViewBase as the type this style is built for.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Grid.TypedStyles {
	using global::DevExpress.Xpf.TypedStyles;
using global::DevExpress.Xpf.Core;

	
	/// <summary>
	/// Declares no fields of its own, so every value read or written through this class passes
	/// through the inherited GetValue, SetValue, GetSource_, SetSource, AddHandler and
	/// RemoveHandler calls, keyed by identifiers declared on GridViewBase; adding a member means
	/// adding the matching pair that uses one identifier in all four accessors.
	/// </summary>
	public class GridViewBaseStyle : GridDataViewBaseStyle {
		/// <summary>
		/// Returns GridViewBase, the same type passed as the second argument to every GetValue call
		/// below and named in every description attribute; retargeting the style means changing all
		/// of these together so the identifiers, the owner type and the target type stay
		/// consistent.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(GridViewBase);
		}
		/// <summary>
		/// AllowDateTimeGroupIntervalMenu and AllowDateTimeGroupIntervalMenu_Source are the first
		/// of the pairs repeated through the class: the plain member carries a literal value, the
		/// _Source member carries a markup extension. Both use
		/// GridViewBase.AllowDateTimeGroupIntervalMenuProperty, so in XAML either
		/// AllowDateTimeGroupIntervalMenu="False" or
		/// AllowDateTimeGroupIntervalMenu_Source="{Binding ...}" reaches that one identifier, since
		/// Binding is a MarkupExtension.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowDateTimeGroupIntervalMenu")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool AllowDateTimeGroupIntervalMenu {
			// The generic argument sets the type the caller receives; every getter in the class
			// keeps it equal to the value type of the property it reads, bool here, and passes
			// typeof(GridViewBase) as the owner type alongside the identifier.
			get { return GetValue<bool>(GridViewBase.AllowDateTimeGroupIntervalMenuProperty, typeof(GridViewBase)); }
			// Writes under the same identifier the getter reads, so a value set here is the one
			// the getter looks up afterwards.
			set { this.SetValue(GridViewBase.AllowDateTimeGroupIntervalMenuProperty, value); }
		}
		/// <summary>
		/// Shares the Category string of the typed member above, so a property grid lists the
		/// literal form and the markup-extension form in the same group.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowDateTimeGroupIntervalMenu")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension AllowDateTimeGroupIntervalMenu_Source { 
			// The return type is MarkupExtension, so this hands back the extension object held for
			// the identifier, not an evaluated bool; reading the evaluated form goes through the
			// typed AllowDateTimeGroupIntervalMenu getter instead.
			get { return GetSource_(GridViewBase.AllowDateTimeGroupIntervalMenuProperty); }
			// SetSource receives exactly the identifier SetValue uses above; keeping the two
			// identical is what makes the pair address one property rather than two.
			set { SetSource(GridViewBase.AllowDateTimeGroupIntervalMenuProperty, value); }
		}
		/// <summary>
		/// Grouping on or off for the view; it sits in Options Behavior with the group menu flags
		/// and the expand-animation flag further down, each under its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowGrouping")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool AllowGrouping {
			get { return GetValue<bool>(GridViewBase.AllowGroupingProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.AllowGroupingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowGrouping")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension AllowGrouping_Source { 
			get { return GetSource_(GridViewBase.AllowGroupingProperty); }
			set { SetSource(GridViewBase.AllowGroupingProperty, value); }
		}
		/// <summary>
		/// Merged grouping is enabled by this flag while the way groups merge is chosen by
		/// MergedGroupingMode below; the two are separate identifiers, so a style may set one
		/// without the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowMergedGrouping")]
		[System.ComponentModel.Category("Appearance ")]
		public bool AllowMergedGrouping {
			get { return GetValue<bool>(GridViewBase.AllowMergedGroupingProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.AllowMergedGroupingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "AllowMergedGrouping")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension AllowMergedGrouping_Source { 
			get { return GetSource_(GridViewBase.AllowMergedGroupingProperty); }
			set { SetSource(GridViewBase.AllowMergedGroupingProperty, value); }
		}
		/// <summary>
		/// The only int-valued member; the setter forwards the value as given, so no range is
		/// enforced here and a zero or negative row count reaches SetValue unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "ClipboardCopyMaxRowCountInServerMode")]
		[System.ComponentModel.Category("Options Copy")]
		public int ClipboardCopyMaxRowCountInServerMode {
			// GetValue<int> must match the int value type of
			// ClipboardCopyMaxRowCountInServerModeProperty, just as the bool getters match their
			// bool properties.
			get { return GetValue<int>(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ClipboardCopyMaxRowCountInServerMode")]
		[System.ComponentModel.Category("Options Copy")]
		public System.Windows.Markup.MarkupExtension ClipboardCopyMaxRowCountInServerMode_Source { 
			get { return GetSource_(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty); }
			set { SetSource(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty, value); }
		}
		/// <summary>
		/// CollapseStoryboard and ExpandStoryboard carry no Category attribute, so a property grid
		/// files them under its default Misc group; they hold Storyboard objects and are
		/// independent of the UseAnimationWhenExpanding flag.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "CollapseStoryboard")]
		public System.Windows.Media.Animation.Storyboard CollapseStoryboard {
			get { return GetValue<System.Windows.Media.Animation.Storyboard>(GridViewBase.CollapseStoryboardProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.CollapseStoryboardProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "CollapseStoryboard")]
		public System.Windows.Markup.MarkupExtension CollapseStoryboard_Source { 
			get { return GetSource_(GridViewBase.CollapseStoryboardProperty); }
			set { SetSource(GridViewBase.CollapseStoryboardProperty, value); }
		}
		/// <summary>
		/// Browsable(false) keeps DefaultGroupSummaryItemTemplate and its _Source out of a property
		/// grid while leaving both settable from code and XAML; it is a distinct identifier from
		/// GroupSummaryItemTemplate further down.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "DefaultGroupSummaryItemTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		[System.ComponentModel.Browsable(false)]
		public System.Windows.DataTemplate DefaultGroupSummaryItemTemplate {
			get { return GetValue<System.Windows.DataTemplate>(GridViewBase.DefaultGroupSummaryItemTemplateProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.DefaultGroupSummaryItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "DefaultGroupSummaryItemTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		[System.ComponentModel.Browsable(false)]
		public System.Windows.Markup.MarkupExtension DefaultGroupSummaryItemTemplate_Source { 
			get { return GetSource_(GridViewBase.DefaultGroupSummaryItemTemplateProperty); }
			set { SetSource(GridViewBase.DefaultGroupSummaryItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ExpandStoryboard")]
		public System.Windows.Media.Animation.Storyboard ExpandStoryboard {
			get { return GetValue<System.Windows.Media.Animation.Storyboard>(GridViewBase.ExpandStoryboardProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.ExpandStoryboardProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ExpandStoryboard")]
		public System.Windows.Markup.MarkupExtension ExpandStoryboard_Source { 
			get { return GetSource_(GridViewBase.ExpandStoryboardProperty); }
			set { SetSource(GridViewBase.ExpandStoryboardProperty, value); }
		}
		/// <summary>
		/// FocusedColumn is marked obsolete with false, so using it compiles with a warning rather
		/// than an error, and EditorBrowsable Never hides it from code completion; its accessors
		/// still forward to GridViewBase.FocusedColumnProperty along the same path as every other
		/// member.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "FocusedColumn")]
		[System.ComponentModel.Browsable(false)]
		[System.Obsolete("Use the DataControlBase.CurrentColumn property instead", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public GridColumn FocusedColumn {
			// Reads a GridColumn, the only member here whose value is a column object.
			get { return GetValue<GridColumn>(GridViewBase.FocusedColumnProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.FocusedColumnProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "FocusedColumn")]
		[System.ComponentModel.Browsable(false)]
		[System.Obsolete("Use the DataControlBase.CurrentColumn property instead", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public System.Windows.Markup.MarkupExtension FocusedColumn_Source { 
			get { return GetSource_(GridViewBase.FocusedColumnProperty); }
			set { SetSource(GridViewBase.FocusedColumnProperty, value); }
		}
		/// <summary>
		/// GroupColumnSummaryElementStyle, GroupRowStyle, GroupSummaryContentStyle,
		/// GroupValueContentStyle and PrintGroupRowStyle each hold a whole Style object inside this
		/// typed style; the nested Style goes to SetValue as an ordinary value under its own
		/// identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupColumnSummaryElementStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Style GroupColumnSummaryElementStyle {
			get { return GetValue<System.Windows.Style>(GridViewBase.GroupColumnSummaryElementStyleProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupColumnSummaryElementStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupColumnSummaryElementStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupColumnSummaryElementStyle_Source { 
			get { return GetSource_(GridViewBase.GroupColumnSummaryElementStyleProperty); }
			set { SetSource(GridViewBase.GroupColumnSummaryElementStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Style GroupRowStyle {
			get { return GetValue<System.Windows.Style>(GridViewBase.GroupRowStyleProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupRowStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupRowStyle_Source { 
			get { return GetSource_(GridViewBase.GroupRowStyleProperty); }
			set { SetSource(GridViewBase.GroupRowStyleProperty, value); }
		}
		/// <summary>
		/// GroupRowTemplate and GroupRowTemplateSelector use separate identifiers, so a style may
		/// set both; this class forwards each independently and does not choose between them when
		/// both are present.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.DataTemplate GroupRowTemplate {
			get { return GetValue<System.Windows.DataTemplate>(GridViewBase.GroupRowTemplateProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupRowTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupRowTemplate_Source { 
			get { return GetSource_(GridViewBase.GroupRowTemplateProperty); }
			set { SetSource(GridViewBase.GroupRowTemplateProperty, value); }
		}
		/// <summary>
		/// The selector form takes a DataTemplateSelector, so the template can be picked per item
		/// rather than fixed, while the plain template above stays a single DataTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Controls.DataTemplateSelector GroupRowTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupRowTemplateSelectorProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupRowTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupRowTemplateSelector_Source { 
			get { return GetSource_(GridViewBase.GroupRowTemplateSelectorProperty); }
			set { SetSource(GridViewBase.GroupRowTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryContentStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Style GroupSummaryContentStyle {
			get { return GetValue<System.Windows.Style>(GridViewBase.GroupSummaryContentStyleProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupSummaryContentStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryContentStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupSummaryContentStyle_Source { 
			get { return GetSource_(GridViewBase.GroupSummaryContentStyleProperty); }
			set { SetSource(GridViewBase.GroupSummaryContentStyleProperty, value); }
		}
		/// <summary>
		/// GroupSummaryItemTemplate and GroupSummaryItemTemplateSelector follow the same
		/// template-plus-selector split as the group row pair, each forwarded under its own
		/// identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.DataTemplate GroupSummaryItemTemplate {
			get { return GetValue<System.Windows.DataTemplate>(GridViewBase.GroupSummaryItemTemplateProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupSummaryItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupSummaryItemTemplate_Source { 
			get { return GetSource_(GridViewBase.GroupSummaryItemTemplateProperty); }
			set { SetSource(GridViewBase.GroupSummaryItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Controls.DataTemplateSelector GroupSummaryItemTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupSummaryItemTemplateSelectorProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupSummaryItemTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupSummaryItemTemplateSelector_Source { 
			get { return GetSource_(GridViewBase.GroupSummaryItemTemplateSelectorProperty); }
			set { SetSource(GridViewBase.GroupSummaryItemTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueContentStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Style GroupValueContentStyle {
			get { return GetValue<System.Windows.Style>(GridViewBase.GroupValueContentStyleProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupValueContentStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueContentStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupValueContentStyle_Source { 
			get { return GetSource_(GridViewBase.GroupValueContentStyleProperty); }
			set { SetSource(GridViewBase.GroupValueContentStyleProperty, value); }
		}
		/// <summary>
		/// GroupValueTemplate, GroupValueTemplateSelector and GroupValueContentStyle form a third
		/// such set, for group values, again with no ordering or precedence decided in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.DataTemplate GroupValueTemplate {
			get { return GetValue<System.Windows.DataTemplate>(GridViewBase.GroupValueTemplateProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupValueTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupValueTemplate_Source { 
			get { return GetSource_(GridViewBase.GroupValueTemplateProperty); }
			set { SetSource(GridViewBase.GroupValueTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Controls.DataTemplateSelector GroupValueTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupValueTemplateSelectorProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.GroupValueTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension GroupValueTemplateSelector_Source { 
			get { return GetSource_(GridViewBase.GroupValueTemplateSelectorProperty); }
			set { SetSource(GridViewBase.GroupValueTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// A plain bool forwarded under ImmediateUpdateRowPositionProperty, filed with the
		/// appearance members by its Category string.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "ImmediateUpdateRowPosition")]
		[System.ComponentModel.Category("Appearance ")]
		public bool ImmediateUpdateRowPosition {
			get { return GetValue<bool>(GridViewBase.ImmediateUpdateRowPositionProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.ImmediateUpdateRowPositionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ImmediateUpdateRowPosition")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension ImmediateUpdateRowPosition_Source { 
			get { return GetSource_(GridViewBase.ImmediateUpdateRowPositionProperty); }
			set { SetSource(GridViewBase.ImmediateUpdateRowPositionProperty, value); }
		}
		/// <summary>
		/// The group footer, group panel and group row menu flags each have their own identifier,
		/// so turning one off in a style leaves the other two untouched by this style.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupFooterMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool IsGroupFooterMenuEnabled {
			get { return GetValue<bool>(GridViewBase.IsGroupFooterMenuEnabledProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.IsGroupFooterMenuEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupFooterMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension IsGroupFooterMenuEnabled_Source { 
			get { return GetSource_(GridViewBase.IsGroupFooterMenuEnabledProperty); }
			set { SetSource(GridViewBase.IsGroupFooterMenuEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupPanelMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool IsGroupPanelMenuEnabled {
			get { return GetValue<bool>(GridViewBase.IsGroupPanelMenuEnabledProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.IsGroupPanelMenuEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupPanelMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension IsGroupPanelMenuEnabled_Source { 
			get { return GetSource_(GridViewBase.IsGroupPanelMenuEnabledProperty); }
			set { SetSource(GridViewBase.IsGroupPanelMenuEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupRowMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool IsGroupRowMenuEnabled {
			get { return GetValue<bool>(GridViewBase.IsGroupRowMenuEnabledProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.IsGroupRowMenuEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "IsGroupRowMenuEnabled")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension IsGroupRowMenuEnabled_Source { 
			get { return GetSource_(GridViewBase.IsGroupRowMenuEnabledProperty); }
			set { SetSource(GridViewBase.IsGroupRowMenuEnabledProperty, value); }
		}
		/// <summary>
		/// The only enum-typed member; because the getter's type argument is the MergedGroupingMode
		/// enum, a XAML literal on the plain member is converted from its text name by the XAML
		/// parser before it reaches SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "MergedGroupingMode")]
		[System.ComponentModel.Category("Appearance ")]
		public MergedGroupingMode MergedGroupingMode {
			// The property and its type share the name MergedGroupingMode; C# resolves the generic
			// argument here to the enum type.
			get { return GetValue<MergedGroupingMode>(GridViewBase.MergedGroupingModeProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.MergedGroupingModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "MergedGroupingMode")]
		[System.ComponentModel.Category("Appearance ")]
		public System.Windows.Markup.MarkupExtension MergedGroupingMode_Source { 
			get { return GetSource_(GridViewBase.MergedGroupingModeProperty); }
			set { SetSource(GridViewBase.MergedGroupingModeProperty, value); }
		}
		/// <summary>
		/// PrintAllGroups, PrintGroupRowStyle and PrintGroupRowTemplate use print-specific
		/// identifiers distinct from GroupRowStyle and GroupRowTemplate, so setting the print
		/// members here leaves the on-screen group row members unset.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintAllGroups")]
		[System.ComponentModel.Category("Options Print")]
		public bool PrintAllGroups {
			get { return GetValue<bool>(GridViewBase.PrintAllGroupsProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.PrintAllGroupsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintAllGroups")]
		[System.ComponentModel.Category("Options Print")]
		public System.Windows.Markup.MarkupExtension PrintAllGroups_Source { 
			get { return GetSource_(GridViewBase.PrintAllGroupsProperty); }
			set { SetSource(GridViewBase.PrintAllGroupsProperty, value); }
		}
		/// <summary>
		/// Appearance Print is a separate Category string from Appearance, so a property grid
		/// groups the print styling apart from the on-screen styling.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowStyle")]
		[System.ComponentModel.Category("Appearance Print")]
		public System.Windows.Style PrintGroupRowStyle {
			get { return GetValue<System.Windows.Style>(GridViewBase.PrintGroupRowStyleProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.PrintGroupRowStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowStyle")]
		[System.ComponentModel.Category("Appearance Print")]
		public System.Windows.Markup.MarkupExtension PrintGroupRowStyle_Source { 
			get { return GetSource_(GridViewBase.PrintGroupRowStyleProperty); }
			set { SetSource(GridViewBase.PrintGroupRowStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowTemplate")]
		[System.ComponentModel.Category("Appearance Print")]
		public System.Windows.DataTemplate PrintGroupRowTemplate {
			get { return GetValue<System.Windows.DataTemplate>(GridViewBase.PrintGroupRowTemplateProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.PrintGroupRowTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowTemplate")]
		[System.ComponentModel.Category("Appearance Print")]
		public System.Windows.Markup.MarkupExtension PrintGroupRowTemplate_Source { 
			get { return GetSource_(GridViewBase.PrintGroupRowTemplateProperty); }
			set { SetSource(GridViewBase.PrintGroupRowTemplateProperty, value); }
		}
		/// <summary>
		/// ShowGroupedColumns and ShowGroupPanel sit together under Options View, each forwarded
		/// under its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupedColumns")]
		[System.ComponentModel.Category("Options View")]
		public bool ShowGroupedColumns {
			get { return GetValue<bool>(GridViewBase.ShowGroupedColumnsProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.ShowGroupedColumnsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupedColumns")]
		[System.ComponentModel.Category("Options View")]
		public System.Windows.Markup.MarkupExtension ShowGroupedColumns_Source { 
			get { return GetSource_(GridViewBase.ShowGroupedColumnsProperty); }
			set { SetSource(GridViewBase.ShowGroupedColumnsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupPanel")]
		[System.ComponentModel.Category("Options View")]
		public bool ShowGroupPanel {
			get { return GetValue<bool>(GridViewBase.ShowGroupPanelProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.ShowGroupPanelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupPanel")]
		[System.ComponentModel.Category("Options View")]
		public System.Windows.Markup.MarkupExtension ShowGroupPanel_Source { 
			get { return GetSource_(GridViewBase.ShowGroupPanelProperty); }
			set { SetSource(GridViewBase.ShowGroupPanelProperty, value); }
		}
		/// <summary>
		/// A flag separate from CollapseStoryboard and ExpandStoryboard; setting the storyboards in
		/// a style does not set this flag, and the reverse holds as well.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "UseAnimationWhenExpanding")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool UseAnimationWhenExpanding {
			get { return GetValue<bool>(GridViewBase.UseAnimationWhenExpandingProperty, typeof(GridViewBase)); }
			set { this.SetValue(GridViewBase.UseAnimationWhenExpandingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridViewBase), "UseAnimationWhenExpanding")]
		[System.ComponentModel.Category("Options Behavior")]
		public System.Windows.Markup.MarkupExtension UseAnimationWhenExpanding_Source { 
			get { return GetSource_(GridViewBase.UseAnimationWhenExpandingProperty); }
			set { SetSource(GridViewBase.UseAnimationWhenExpandingProperty, value); }
		}
		/// <summary>
		/// Events have no _Source twin; add and remove hand the delegate to the inherited
		/// AddHandler and RemoveHandler together with GridViewBase.CellValueChangedEvent, so a
		/// handler attached on the style is registered under the view's event identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "CellValueChanged")]
		[System.ComponentModel.Category("Behavior")]
		public event CellValueChangedEventHandler CellValueChanged {
	// Each += reaches AddHandler once with the delegate as given.
	add { AddHandler(GridViewBase.CellValueChangedEvent, value); }
	// Removal must pass a delegate equal to the one added, by C# delegate equality, for
	// RemoveHandler to find the registration.
	remove { RemoveHandler(GridViewBase.CellValueChangedEvent, value); }
}
		/// <summary>
		/// CellValueChanging uses the same CellValueChangedEventHandler delegate type as
		/// CellValueChanged but a distinct identifier, GridViewBase.CellValueChangingEvent, so one
		/// handler method fits both while the two registrations stay separate.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "CellValueChanging")]
		[System.ComponentModel.Category("Behavior")]
		public event CellValueChangedEventHandler CellValueChanging {
	add { AddHandler(GridViewBase.CellValueChangingEvent, value); }
	remove { RemoveHandler(GridViewBase.CellValueChangingEvent, value); }
}
		/// <summary>
		/// Obsolete with false and hidden by Browsable(false) and EditorBrowsable Never, so
		/// subscribing compiles with a warning; the handler still goes to AddHandler under
		/// GridViewBase.CopyingToClipboardEvent like every other event here.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "CopyingToClipboard")]
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.Browsable(false)]
		[System.Obsolete("Use the GridControl.CopyingToClipboard event instead", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public event CopyingToClipboardEventHandler CopyingToClipboard {
	add { AddHandler(GridViewBase.CopyingToClipboardEvent, value); }
	remove { RemoveHandler(GridViewBase.CopyingToClipboardEvent, value); }
}
		/// <summary>
		/// HiddenEditor and ShownEditor share the EditorEventHandler delegate type with distinct
		/// identifiers, while ShowingEditor below uses its own ShowingEditorEventHandler.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "HiddenEditor")]
		[System.ComponentModel.Category("Behavior")]
		public event EditorEventHandler HiddenEditor {
	add { AddHandler(GridViewBase.HiddenEditorEvent, value); }
	remove { RemoveHandler(GridViewBase.HiddenEditorEvent, value); }
}
		/// <summary>
		/// Uses its own InvalidRowExceptionEventHandler delegate type, so handlers written for the
		/// row events below do not fit it.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "InvalidRowException")]
		[System.ComponentModel.Category("Behavior")]
		public event InvalidRowExceptionEventHandler InvalidRowException {
	add { AddHandler(GridViewBase.InvalidRowExceptionEvent, value); }
	remove { RemoveHandler(GridViewBase.InvalidRowExceptionEvent, value); }
}
		/// <summary>
		/// RowCanceled and RowUpdated share the RowEventHandler delegate type, so one handler
		/// method can serve both, each registered under its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "RowCanceled")]
		[System.ComponentModel.Category("Behavior")]
		public event RowEventHandler RowCanceled {
	add { AddHandler(GridViewBase.RowCanceledEvent, value); }
	remove { RemoveHandler(GridViewBase.RowCanceledEvent, value); }
}
		[DXTypedStyleDescription(typeof(GridViewBase), "RowUpdated")]
		[System.ComponentModel.Category("Behavior")]
		public event RowEventHandler RowUpdated {
	add { AddHandler(GridViewBase.RowUpdatedEvent, value); }
	remove { RemoveHandler(GridViewBase.RowUpdatedEvent, value); }
}
		/// <summary>
		/// Has no Category attribute, unlike the other events, and is obsolete with false, so
		/// subscribing compiles with a warning; it still forwards to
		/// GridViewBase.SelectionChangedEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "SelectionChanged")]
		[System.ComponentModel.Browsable(false)]
		[System.Obsolete("Use the GridControl.SelectionChanged event instead", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public event GridSelectionChangedEventHandler SelectionChanged {
	add { AddHandler(GridViewBase.SelectionChangedEvent, value); }
	remove { RemoveHandler(GridViewBase.SelectionChangedEvent, value); }
}
		/// <summary>
		/// ShowingEditorEventHandler is a different delegate type from the EditorEventHandler used
		/// by HiddenEditor and ShownEditor, so a handler for one of those does not fit here.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "ShowingEditor")]
		[System.ComponentModel.Category("Behavior")]
		public event ShowingEditorEventHandler ShowingEditor {
	add { AddHandler(GridViewBase.ShowingEditorEvent, value); }
	remove { RemoveHandler(GridViewBase.ShowingEditorEvent, value); }
}
		/// <summary>
		/// Last of the events; like each one above, it adds nothing beyond forwarding to AddHandler
		/// and RemoveHandler with the view's identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridViewBase), "ShownEditor")]
		[System.ComponentModel.Category("Behavior")]
		public event EditorEventHandler ShownEditor {
	add { AddHandler(GridViewBase.ShownEditorEvent, value); }
	remove { RemoveHandler(GridViewBase.ShownEditorEvent, value); }
}
	}
}
