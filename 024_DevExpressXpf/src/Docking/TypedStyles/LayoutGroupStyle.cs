/*
 * Exposes the settable properties and one event of LayoutGroup as ordinary typed CLR members on a
 * style object derived from BaseLayoutItemStyle. Each property comes as a pair. The value accessor
 * hands LayoutGroup's dependency-property identifier to the inherited GetValue<T> and SetValue
 * helpers. Its _Source twin, typed MarkupExtension, hands that same identifier to GetSource_ and
 * SetSource. The class declares no fields, so whatever a setter stores is held by those inherited
 * helpers under the identifier it was given. The event forwards subscribers to AddHandler and
 * RemoveHandler in the same way, and GetTargetType names LayoutGroup as the single type all of
 * these members describe.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpf.TypedStyles;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using DevExpress.Xpf;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Layout.Core;

namespace DevExpress.Xpf.Docking.TypedStyles {
    public class LayoutGroupStyle : BaseLayoutItemStyle  {
        /// <summary>
        /// Returns LayoutGroup, the same type every getter below passes as the second argument to
        /// GetValue&lt;T&gt;. The override and those arguments all name one type.
        /// </summary>
        protected override Type GetTargetType(){
			return typeof(LayoutGroup);
		}
		#region AllowExpand
		/// <summary>
		/// DXTypedStyleDescription ties the member to a LayoutGroup property by owner type and name
		/// string. The identical pair sits on the _Source twin, which is the only metadata link
		/// between the two accessors besides the shared identifier. Category places the member
		/// under a heading in property browsers.
		/// </summary>
		[DXTypedStyleDescription(typeof(LayoutGroup), "AllowExpand")]
		[System.ComponentModel.Category(@"Behavior")]
		public bool AllowExpand {
			// The type argument of GetValue<T> matches the declared property type, bool here.
			// Changing a property's type means changing this argument along with it, or the getter
			// no longer compiles against the declaration.
			get { return GetValue<bool>(LayoutGroup.AllowExpandProperty, typeof(LayoutGroup)); }
			// The value goes to SetValue unchanged; this class adds no validation or coercion of
			// its own for any property.
			set { SetValue(LayoutGroup.AllowExpandProperty, value); }
		}
		/// <summary>
		/// The twin targets the same AllowExpandProperty identifier but takes a MarkupExtension in
		/// place of a literal value, so XAML can supply something like a Binding or a resource
		/// reference here.
		/// </summary>
		[DXTypedStyleDescription(typeof(LayoutGroup), "AllowExpand")]
		[System.ComponentModel.Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension AllowExpand_Source {
			// GetSource_, with its trailing underscore, is the inherited reader paired with
			// SetSource below. Both receive only the identifier, so the two accessors of a pair
			// meet nowhere else in this class.
			get { return GetSource_(LayoutGroup.AllowExpandProperty); }
			set { SetSource(LayoutGroup.AllowExpandProperty, value); }
		}
		#endregion
		#region AllowSplitters
		[DXTypedStyleDescription(typeof(LayoutGroup), "AllowSplitters")]
		[System.ComponentModel.Category(@"Layout")]
		public bool? AllowSplitters {
			// AllowSplitters is bool?, so the style can carry null as a third state next to true
			// and false. The return type lets that null come through rather than collapsing to
			// false.
			get { return GetValue<bool?>(LayoutGroup.AllowSplittersProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.AllowSplittersProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "AllowSplitters")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension AllowSplitters_Source {
			get { return GetSource_(LayoutGroup.AllowSplittersProperty); }
			set { SetSource(LayoutGroup.AllowSplittersProperty, value); }
		}
		#endregion
		#region AutoScrollOnOverflow
		/// <summary>
		/// No Category attribute here, so property browsers list this member without a heading.
		/// </summary>
		[DXTypedStyleDescription(typeof(LayoutGroup), "AutoScrollOnOverflow")]
		public AutoScrollOnOverflow AutoScrollOnOverflow {
			// Property and type share the name AutoScrollOnOverflow. A type-argument position only
			// looks up types, so GetValue<AutoScrollOnOverflow> names the type, while the property
			// name wins in expression positions inside this class.
			get { return GetValue<AutoScrollOnOverflow>(LayoutGroup.AutoScrollOnOverflowProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.AutoScrollOnOverflowProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "AutoScrollOnOverflow")]
		public System.Windows.Markup.MarkupExtension AutoScrollOnOverflow_Source {
			get { return GetSource_(LayoutGroup.AutoScrollOnOverflowProperty); }
			set { SetSource(LayoutGroup.AutoScrollOnOverflowProperty, value); }
		}
		#endregion
		#region CaptionOrientation
		[DXTypedStyleDescription(typeof(LayoutGroup), "CaptionOrientation")]
		[System.ComponentModel.Category(@"Caption")]
		public Orientation CaptionOrientation {
			// Uses the same Orientation type as the Orientation property further down, read
			// through its own CaptionOrientationProperty identifier.
			get { return GetValue<Orientation>(LayoutGroup.CaptionOrientationProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.CaptionOrientationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "CaptionOrientation")]
		[System.ComponentModel.Category(@"Caption")]
		public System.Windows.Markup.MarkupExtension CaptionOrientation_Source {
			get { return GetSource_(LayoutGroup.CaptionOrientationProperty); }
			set { SetSource(LayoutGroup.CaptionOrientationProperty, value); }
		}
		#endregion
		#region ControlItemsHost
		[DXTypedStyleDescription(typeof(LayoutGroup), "ControlItemsHost")]
		[System.ComponentModel.Category(@"Behavior")]
		public bool? ControlItemsHost {
			// Another nullable flag; as with AllowSplitters, null can be stored and read back as a
			// state distinct from false.
			get { return GetValue<bool?>(LayoutGroup.ControlItemsHostProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ControlItemsHostProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ControlItemsHost")]
		[System.ComponentModel.Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension ControlItemsHost_Source {
			get { return GetSource_(LayoutGroup.ControlItemsHostProperty); }
			set { SetSource(LayoutGroup.ControlItemsHostProperty, value); }
		}
		#endregion
		#region DestroyContentOnTabSwitching
		/// <summary>
		/// Obsolete with false makes uses compile with a warning rather than an error.
		/// EditorBrowsable Never hides the member from code completion, and Browsable(false) hides
		/// it from property grids. The same three attributes are repeated, in a different order, on
		/// the _Source twin.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.Obsolete(@"Use the TabContentCacheMode property instead.", false), System.ComponentModel.Browsable(false)]
		[DXTypedStyleDescription(typeof(LayoutGroup), "DestroyContentOnTabSwitching")]
		[System.ComponentModel.Category(@"Behavior")]
		public bool DestroyContentOnTabSwitching {
			// Still fully wired to DestroyContentOnTabSwitchingProperty, so values set here are
			// passed on exactly like those of any other property in this class.
			get { return GetValue<bool>(LayoutGroup.DestroyContentOnTabSwitchingProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.DestroyContentOnTabSwitchingProperty, value); }
		}
		/// <summary>
		/// Marked obsolete too, so a markup extension aimed at the old property raises the same
		/// warning as a literal value.
		/// </summary>
		[DXTypedStyleDescription(typeof(LayoutGroup), "DestroyContentOnTabSwitching")]
		[System.ComponentModel.Category(@"Behavior")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.Obsolete(@"Use the TabContentCacheMode property instead.", false), System.ComponentModel.Browsable(false)]
		public System.Windows.Markup.MarkupExtension DestroyContentOnTabSwitching_Source {
			get { return GetSource_(LayoutGroup.DestroyContentOnTabSwitchingProperty); }
			set { SetSource(LayoutGroup.DestroyContentOnTabSwitchingProperty, value); }
		}
		#endregion
		#region DestroyOnClosingChildren
		[DXTypedStyleDescription(typeof(LayoutGroup), "DestroyOnClosingChildren")]
		[System.ComponentModel.Category(@"Behavior")]
		public bool DestroyOnClosingChildren {
			// Plain bool; unlike the nullable flags, there is no third state, so false and an
			// unset value cannot be told apart through this getter.
			get { return GetValue<bool>(LayoutGroup.DestroyOnClosingChildrenProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.DestroyOnClosingChildrenProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "DestroyOnClosingChildren")]
		[System.ComponentModel.Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension DestroyOnClosingChildren_Source {
			get { return GetSource_(LayoutGroup.DestroyOnClosingChildrenProperty); }
			set { SetSource(LayoutGroup.DestroyOnClosingChildrenProperty, value); }
		}
		#endregion
		#region DockItemInterval
		[DXTypedStyleDescription(typeof(LayoutGroup), "DockItemInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public double DockItemInterval {
			// Read and written as double with no range or NaN check, so negative or non-finite
			// spacing passes through to SetValue as given.
			get { return GetValue<double>(LayoutGroup.DockItemIntervalProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.DockItemIntervalProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "DockItemInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension DockItemInterval_Source {
			get { return GetSource_(LayoutGroup.DockItemIntervalProperty); }
			set { SetSource(LayoutGroup.DockItemIntervalProperty, value); }
		}
		#endregion
		#region Expanded
		[DXTypedStyleDescription(typeof(LayoutGroup), "Expanded")]
		[System.ComponentModel.Category(@"Layout")]
		public bool Expanded {
			// Expanded and AllowExpand are separate identifiers; this class does not relate them,
			// so a style can set Expanded while AllowExpand is false.
			get { return GetValue<bool>(LayoutGroup.ExpandedProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ExpandedProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "Expanded")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension Expanded_Source {
			get { return GetSource_(LayoutGroup.ExpandedProperty); }
			set { SetSource(LayoutGroup.ExpandedProperty, value); }
		}
		#endregion
		#region FixedMultiLineTabHeaders
		[DXTypedStyleDescription(typeof(LayoutGroup), "FixedMultiLineTabHeaders")]
		[System.ComponentModel.Category(@"TabHeader")]
		public bool FixedMultiLineTabHeaders {
			// A bool switch read under the TabHeader category, alongside SelectedTabIndex and the
			// other tab-header members.
			get { return GetValue<bool>(LayoutGroup.FixedMultiLineTabHeadersProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.FixedMultiLineTabHeadersProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "FixedMultiLineTabHeaders")]
		[System.ComponentModel.Category(@"TabHeader")]
		public System.Windows.Markup.MarkupExtension FixedMultiLineTabHeaders_Source {
			get { return GetSource_(LayoutGroup.FixedMultiLineTabHeadersProperty); }
			set { SetSource(LayoutGroup.FixedMultiLineTabHeadersProperty, value); }
		}
		#endregion
		#region GroupBorderStyle
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupBorderStyle")]
		[System.ComponentModel.Category(@"Content")]
		public GroupBorderStyle GroupBorderStyle {
			get { return GetValue<GroupBorderStyle>(LayoutGroup.GroupBorderStyleProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.GroupBorderStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupBorderStyle")]
		[System.ComponentModel.Category(@"Content")]
		public System.Windows.Markup.MarkupExtension GroupBorderStyle_Source {
			get { return GetSource_(LayoutGroup.GroupBorderStyleProperty); }
			set { SetSource(LayoutGroup.GroupBorderStyleProperty, value); }
		}
		#endregion
		#region GroupTemplate
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupTemplate")]
		[System.ComponentModel.Category(@"Content")]
		public DataTemplate GroupTemplate {
			// The style can set GroupTemplate, GroupTemplateSelector below, or both; which one
			// wins when both are set is not decided in this class.
			get { return GetValue<DataTemplate>(LayoutGroup.GroupTemplateProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.GroupTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupTemplate")]
		[System.ComponentModel.Category(@"Content")]
		public System.Windows.Markup.MarkupExtension GroupTemplate_Source {
			get { return GetSource_(LayoutGroup.GroupTemplateProperty); }
			set { SetSource(LayoutGroup.GroupTemplateProperty, value); }
		}
		#endregion
		#region GroupTemplateSelector
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupTemplateSelector")]
		[System.ComponentModel.Category(@"Content")]
		public DataTemplateSelector GroupTemplateSelector {
			// DataTemplateSelector comes from System.Windows.Controls, imported above, so no
			// qualification is needed here.
			get { return GetValue<DataTemplateSelector>(LayoutGroup.GroupTemplateSelectorProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.GroupTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "GroupTemplateSelector")]
		[System.ComponentModel.Category(@"Content")]
		public System.Windows.Markup.MarkupExtension GroupTemplateSelector_Source {
			get { return GetSource_(LayoutGroup.GroupTemplateSelectorProperty); }
			set { SetSource(LayoutGroup.GroupTemplateSelectorProperty, value); }
		}
		#endregion
		#region HasAccent
		[DXTypedStyleDescription(typeof(LayoutGroup), "HasAccent")]
		[System.ComponentModel.Category(@"Layout")]
		public bool? HasAccent {
			// Third nullable flag in this class, after AllowSplitters and ControlItemsHost.
			get { return GetValue<bool?>(LayoutGroup.HasAccentProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.HasAccentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "HasAccent")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension HasAccent_Source {
			get { return GetSource_(LayoutGroup.HasAccentProperty); }
			set { SetSource(LayoutGroup.HasAccentProperty, value); }
		}
		#endregion
		#region ItemCaptionTemplate
		/// <summary>
		/// This and the three members after it carry no Category, so they appear without a heading
		/// in property browsers.
		/// </summary>
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemCaptionTemplate")]
		public DataTemplate ItemCaptionTemplate {
			get { return GetValue<DataTemplate>(LayoutGroup.ItemCaptionTemplateProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemCaptionTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemCaptionTemplate")]
		public System.Windows.Markup.MarkupExtension ItemCaptionTemplate_Source {
			get { return GetSource_(LayoutGroup.ItemCaptionTemplateProperty); }
			set { SetSource(LayoutGroup.ItemCaptionTemplateProperty, value); }
		}
		#endregion
		#region ItemCaptionTemplateSelector
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemCaptionTemplateSelector")]
		public DataTemplateSelector ItemCaptionTemplateSelector {
			// The selector counterpart of ItemCaptionTemplate; each is stored under its own
			// identifier and can be set independently.
			get { return GetValue<DataTemplateSelector>(LayoutGroup.ItemCaptionTemplateSelectorProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemCaptionTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemCaptionTemplateSelector")]
		public System.Windows.Markup.MarkupExtension ItemCaptionTemplateSelector_Source {
			get { return GetSource_(LayoutGroup.ItemCaptionTemplateSelectorProperty); }
			set { SetSource(LayoutGroup.ItemCaptionTemplateSelectorProperty, value); }
		}
		#endregion
		#region ItemContentTemplate
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemContentTemplate")]
		public DataTemplate ItemContentTemplate {
			get { return GetValue<DataTemplate>(LayoutGroup.ItemContentTemplateProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemContentTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemContentTemplate")]
		public System.Windows.Markup.MarkupExtension ItemContentTemplate_Source {
			get { return GetSource_(LayoutGroup.ItemContentTemplateProperty); }
			set { SetSource(LayoutGroup.ItemContentTemplateProperty, value); }
		}
		#endregion
		#region ItemContentTemplateSelector
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemContentTemplateSelector")]
		public DataTemplateSelector ItemContentTemplateSelector {
			// Same template and selector split as the caption pair, here for item content.
			get { return GetValue<DataTemplateSelector>(LayoutGroup.ItemContentTemplateSelectorProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemContentTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemContentTemplateSelector")]
		public System.Windows.Markup.MarkupExtension ItemContentTemplateSelector_Source {
			get { return GetSource_(LayoutGroup.ItemContentTemplateSelectorProperty); }
			set { SetSource(LayoutGroup.ItemContentTemplateSelectorProperty, value); }
		}
		#endregion
		#region ItemsAppearance
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemsAppearance")]
		[System.ComponentModel.Category(@"Caption")]
		public Appearance ItemsAppearance {
			// Appearance is a type from one of the imported DevExpress namespaces; the style
			// passes the object through SetValue as given.
			get { return GetValue<Appearance>(LayoutGroup.ItemsAppearanceProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemsAppearanceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemsAppearance")]
		[System.ComponentModel.Category(@"Caption")]
		public System.Windows.Markup.MarkupExtension ItemsAppearance_Source {
			get { return GetSource_(LayoutGroup.ItemsAppearanceProperty); }
			set { SetSource(LayoutGroup.ItemsAppearanceProperty, value); }
		}
		#endregion
		#region ItemsSource
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemsSource")]
		public System.Collections.IEnumerable ItemsSource {
			get { return GetValue<System.Collections.IEnumerable>(LayoutGroup.ItemsSourceProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemsSource")]
		public System.Windows.Markup.MarkupExtension ItemsSource_Source {
			get { return GetSource_(LayoutGroup.ItemsSourceProperty); }
			set { SetSource(LayoutGroup.ItemsSourceProperty, value); }
		}
		#endregion
		#region ItemStyle
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemStyle")]
		public Style ItemStyle {
			get { return GetValue<Style>(LayoutGroup.ItemStyleProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ItemStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ItemStyle")]
		public System.Windows.Markup.MarkupExtension ItemStyle_Source {
			get { return GetSource_(LayoutGroup.ItemStyleProperty); }
			set { SetSource(LayoutGroup.ItemStyleProperty, value); }
		}
		#endregion
		#region LastChildFill
		[DXTypedStyleDescription(typeof(LayoutGroup), "LastChildFill")]
		public bool LastChildFill {
			// Plain bool with no Category attribute, so it appears without a heading in property
			// browsers.
			get { return GetValue<bool>(LayoutGroup.LastChildFillProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.LastChildFillProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "LastChildFill")]
		public System.Windows.Markup.MarkupExtension LastChildFill_Source {
			get { return GetSource_(LayoutGroup.LastChildFillProperty); }
			set { SetSource(LayoutGroup.LastChildFillProperty, value); }
		}
		#endregion
		#region LayoutGroupInterval
		[DXTypedStyleDescription(typeof(LayoutGroup), "LayoutGroupInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public double LayoutGroupInterval {
			// Another double spacing value; like DockItemInterval, it is stored under its own
			// identifier with no checks, so the three interval properties are independent.
			get { return GetValue<double>(LayoutGroup.LayoutGroupIntervalProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.LayoutGroupIntervalProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "LayoutGroupInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension LayoutGroupInterval_Source {
			get { return GetSource_(LayoutGroup.LayoutGroupIntervalProperty); }
			set { SetSource(LayoutGroup.LayoutGroupIntervalProperty, value); }
		}
		#endregion
		#region LayoutItemInterval
		[DXTypedStyleDescription(typeof(LayoutGroup), "LayoutItemInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public double LayoutItemInterval {
			get { return GetValue<double>(LayoutGroup.LayoutItemIntervalProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.LayoutItemIntervalProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "LayoutItemInterval")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension LayoutItemInterval_Source {
			get { return GetSource_(LayoutGroup.LayoutItemIntervalProperty); }
			set { SetSource(LayoutGroup.LayoutItemIntervalProperty, value); }
		}
		#endregion
		#region Orientation
		[DXTypedStyleDescription(typeof(LayoutGroup), "Orientation")]
		[System.ComponentModel.Category(@"Layout")]
		public Orientation Orientation {
			// Here the property name and its type name match again; the type argument selects the
			// type.
			get { return GetValue<Orientation>(LayoutGroup.OrientationProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.OrientationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "Orientation")]
		[System.ComponentModel.Category(@"Layout")]
		public System.Windows.Markup.MarkupExtension Orientation_Source {
			get { return GetSource_(LayoutGroup.OrientationProperty); }
			set { SetSource(LayoutGroup.OrientationProperty, value); }
		}
		#endregion
		#region SelectedTabIndex
		[DXTypedStyleDescription(typeof(LayoutGroup), "SelectedTabIndex")]
		[System.ComponentModel.Category(@"TabHeader")]
		public int SelectedTabIndex {
			// The index goes to SetValue as given, so -1 or a number past the tab count is not
			// caught here.
			get { return GetValue<int>(LayoutGroup.SelectedTabIndexProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.SelectedTabIndexProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "SelectedTabIndex")]
		[System.ComponentModel.Category(@"TabHeader")]
		public System.Windows.Markup.MarkupExtension SelectedTabIndex_Source {
			get { return GetSource_(LayoutGroup.SelectedTabIndexProperty); }
			set { SetSource(LayoutGroup.SelectedTabIndexProperty, value); }
		}
		#endregion
		#region SelectionOnTabRemoval
		[DXTypedStyleDescription(typeof(LayoutGroup), "SelectionOnTabRemoval")]
		public SelectionOnTabRemoval SelectionOnTabRemoval {
			get { return GetValue<SelectionOnTabRemoval>(LayoutGroup.SelectionOnTabRemovalProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.SelectionOnTabRemovalProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "SelectionOnTabRemoval")]
		public System.Windows.Markup.MarkupExtension SelectionOnTabRemoval_Source {
			get { return GetSource_(LayoutGroup.SelectionOnTabRemovalProperty); }
			set { SetSource(LayoutGroup.SelectionOnTabRemovalProperty, value); }
		}
		#endregion
		#region ShowTabHeaders
		[DXTypedStyleDescription(typeof(LayoutGroup), "ShowTabHeaders")]
		public bool ShowTabHeaders {
			// Plain bool without a Category; it is independent of the TabHeaderLayoutType and
			// TabHeadersAutoFill members below.
			get { return GetValue<bool>(LayoutGroup.ShowTabHeadersProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.ShowTabHeadersProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "ShowTabHeaders")]
		public System.Windows.Markup.MarkupExtension ShowTabHeaders_Source {
			get { return GetSource_(LayoutGroup.ShowTabHeadersProperty); }
			set { SetSource(LayoutGroup.ShowTabHeadersProperty, value); }
		}
		#endregion
		#region TabContentCacheMode
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabContentCacheMode")]
		[System.ComponentModel.Category(@"Behavior")]
		public TabContentCacheMode TabContentCacheMode {
			// The property named by the obsolete DestroyContentOnTabSwitching member's message.
			// The two use different identifiers, and this class does not reconcile them when a
			// style sets both.
			get { return GetValue<TabContentCacheMode>(LayoutGroup.TabContentCacheModeProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.TabContentCacheModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabContentCacheMode")]
		[System.ComponentModel.Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension TabContentCacheMode_Source {
			get { return GetSource_(LayoutGroup.TabContentCacheModeProperty); }
			set { SetSource(LayoutGroup.TabContentCacheModeProperty, value); }
		}
		#endregion
		#region TabHeaderLayoutType
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabHeaderLayoutType")]
		[System.ComponentModel.Category(@"TabHeader")]
		public TabHeaderLayoutType TabHeaderLayoutType {
			// Grouped under TabHeader with the other header-layout members.
			get { return GetValue<TabHeaderLayoutType>(LayoutGroup.TabHeaderLayoutTypeProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.TabHeaderLayoutTypeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabHeaderLayoutType")]
		[System.ComponentModel.Category(@"TabHeader")]
		public System.Windows.Markup.MarkupExtension TabHeaderLayoutType_Source {
			get { return GetSource_(LayoutGroup.TabHeaderLayoutTypeProperty); }
			set { SetSource(LayoutGroup.TabHeaderLayoutTypeProperty, value); }
		}
		#endregion
		#region TabHeadersAutoFill
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabHeadersAutoFill")]
		[System.ComponentModel.Category(@"TabHeader")]
		public bool TabHeadersAutoFill {
			// A bool under TabHeader, stored under TabHeadersAutoFillProperty.
			get { return GetValue<bool>(LayoutGroup.TabHeadersAutoFillProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.TabHeadersAutoFillProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabHeadersAutoFill")]
		[System.ComponentModel.Category(@"TabHeader")]
		public System.Windows.Markup.MarkupExtension TabHeadersAutoFill_Source {
			get { return GetSource_(LayoutGroup.TabHeadersAutoFillProperty); }
			set { SetSource(LayoutGroup.TabHeadersAutoFillProperty, value); }
		}
		#endregion
		#region TabItemContainerStyle
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabItemContainerStyle")]
		public Style TabItemContainerStyle {
			// A Style for tab item containers; its selector counterpart follows, and as with the
			// template pairs both can be set at once.
			get { return GetValue<Style>(LayoutGroup.TabItemContainerStyleProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.TabItemContainerStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabItemContainerStyle")]
		public System.Windows.Markup.MarkupExtension TabItemContainerStyle_Source {
			get { return GetSource_(LayoutGroup.TabItemContainerStyleProperty); }
			set { SetSource(LayoutGroup.TabItemContainerStyleProperty, value); }
		}
		#endregion
		#region TabItemContainerStyleSelector
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabItemContainerStyleSelector")]
		public System.Windows.Controls.StyleSelector TabItemContainerStyleSelector {
			get { return GetValue<System.Windows.Controls.StyleSelector>(LayoutGroup.TabItemContainerStyleSelectorProperty, typeof(LayoutGroup)); }
			set { SetValue(LayoutGroup.TabItemContainerStyleSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(LayoutGroup), "TabItemContainerStyleSelector")]
		public System.Windows.Markup.MarkupExtension TabItemContainerStyleSelector_Source {
			get { return GetSource_(LayoutGroup.TabItemContainerStyleSelectorProperty); }
			set { SetSource(LayoutGroup.TabItemContainerStyleSelectorProperty, value); }
		}
		#endregion
		#region Event SelectedItemChanged
		[DXTypedStyleDescription(typeof(LayoutGroup), "SelectedItemChanged")]
		public event DevExpress.Xpf.Docking.Base.SelectedItemChangedEventHandler SelectedItemChanged { add { AddHandler(LayoutGroup.SelectedItemChangedEvent, value); } remove { RemoveHandler(LayoutGroup.SelectedItemChangedEvent, value); } }
		#endregion
	}
}
