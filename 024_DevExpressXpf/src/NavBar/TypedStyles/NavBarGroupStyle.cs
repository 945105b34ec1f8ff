/*
 * Gives NavBarGroup a typed style object. Each public property here mirrors one NavBarGroup
 * dependency property, so a style for a group can be written with typed members. Every mirrored
 * property comes as a pair: a typed value, and a companion ending in _Source that takes a
 * MarkupExtension. Both halves of a pair read and write the same NavBarGroup dependency property
 * through the base class's GetValue, SetValue, GetSource_ and SetSource. The class declares no
 * fields, so every value goes straight to the DXFrameworkContentElementStyle base. No accessor
 * here depends on another, so the properties can be set in any order.
 */
namespace DevExpress.Xpf.NavBar.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Input;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Media.Animation;
	using DevExpress.Xpf.Core.TypedStyles;
	using DevExpress.Xpf.TypedStyles;
	using System.Windows.Markup;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Each typed property carries DXTypedStyleDescription, which names NavBarGroup and the member
	/// of the same name. Most also carry a CategoryAttribute of Templates, Data or Appearance,
	/// which property grids use to group members. Pairs without one, such as CollapsedNavPaneItems,
	/// Command or PeekFormTemplate, have no category at all. When adding a pair, copy the attribute
	/// arguments unchanged onto both halves, as every existing pair does.
	/// </summary>
	public class NavBarGroupStyle : DXFrameworkContentElementStyle {
		/// <summary>
		/// Reports NavBarGroup as the element type this style applies to. Every key used below is a
		/// static dependency property declared on NavBarGroup, and every typed getter passes
		/// typeof(NavBarGroup) as well. Keep this return value, the keys and those owner arguments
		/// on the same class.
		/// </summary>
		protected override Type GetTargetType() { return typeof(NavBarGroup); }
		/// <summary>
		/// Typed half of the pair for ActualGroupHeaderTemplateProperty. The getter asks the base
		/// for a ControlTemplate, and the setter hands the assigned template to SetValue under the
		/// same key.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ActualGroupHeaderTemplate"), Category("Templates")]
		public System.Windows.Controls.ControlTemplate ActualGroupHeaderTemplate {
			// The second GetValue argument is the owner type, the same NavBarGroup that
			// GetTargetType returns. Every typed getter in this class passes exactly this pair of
			// key and owner, varying only the generic result type.
			get { return GetValue<System.Windows.Controls.ControlTemplate>(NavBarGroup.ActualGroupHeaderTemplateProperty, typeof(NavBarGroup)); }
			// Unlike the getter, SetValue is given only the key and the value, with no owner type.
			// This holds for every typed setter in the class.
			set { SetValue(NavBarGroup.ActualGroupHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// MarkupExtension half of the same pair, for cases where the value is written as an
		/// extension, for example a WPF Binding or StaticResource. Both of these derive from
		/// MarkupExtension, rather than being a concrete ControlTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ActualGroupHeaderTemplate"), Category("Templates")]
		public MarkupExtension ActualGroupHeaderTemplate_Source {
			// GetSource_ takes only the key, with no owner type and no generic result type, and
			// returns whatever MarkupExtension the base reports for
			// ActualGroupHeaderTemplateProperty.
			get { return GetSource_(NavBarGroup.ActualGroupHeaderTemplateProperty); }
			// SetSource writes under the very key the typed setter above uses. The typed value and
			// the extension therefore address one NavBarGroup property, not two.
			set { SetSource(NavBarGroup.ActualGroupHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// Typed as an ObservableCollection of NavBarItem, so a style that sets it must supply that
		/// collection type. This pair and the other CollapsedNavPane pairs down to
		/// CollapsedNavPaneSelectedItem_Source carry no Category.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItems")]
		public System.Collections.ObjectModel.ObservableCollection<DevExpress.Xpf.NavBar.NavBarItem> CollapsedNavPaneItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<DevExpress.Xpf.NavBar.NavBarItem>>(NavBarGroup.CollapsedNavPaneItemsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItems")]
		public MarkupExtension CollapsedNavPaneItems_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneItemsProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneItemsProperty, value); }
		}
		/// <summary>
		/// Sits beside CollapsedNavPaneItems but is typed as a plain IEnumerable, so any enumerable
		/// sequence is accepted here. The property above needs an ObservableCollection of
		/// NavBarItem, and the two use separate keys.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsSource")]
		public System.Collections.IEnumerable CollapsedNavPaneItemsSource {
			get { return GetValue<System.Collections.IEnumerable>(NavBarGroup.CollapsedNavPaneItemsSourceProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsSource")]
		public MarkupExtension CollapsedNavPaneItemsSource_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneItemsSourceProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneItemsSourceProperty, value); }
		}
		/// <summary>
		/// The collapsed-pane items get three presentation pairs: this Style, then a DataTemplate
		/// and a DataTemplateSelector. Each is mirrored under its own key, and none of the three is
		/// derived from another here.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsStyle")]
		public System.Windows.Style CollapsedNavPaneItemsStyle {
			get { return GetValue<System.Windows.Style>(NavBarGroup.CollapsedNavPaneItemsStyleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneItemsStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsStyle")]
		public MarkupExtension CollapsedNavPaneItemsStyle_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneItemsStyleProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneItemsStyleProperty, value); }
		}
		/// <summary>
		/// DataTemplate for the collapsed-pane items. Its selector is the next pair, and this class
		/// passes both on independently.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsTemplate")]
		public System.Windows.DataTemplate CollapsedNavPaneItemsTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.CollapsedNavPaneItemsTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneItemsTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsTemplate")]
		public MarkupExtension CollapsedNavPaneItemsTemplate_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneItemsTemplateProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneItemsTemplateProperty, value); }
		}
		/// <summary>
		/// DataTemplateSelector counterpart of CollapsedNavPaneItemsTemplate, under
		/// CollapsedNavPaneItemsTemplateSelectorProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector CollapsedNavPaneItemsTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.CollapsedNavPaneItemsTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneItemsTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneItemsTemplateSelector")]
		public MarkupExtension CollapsedNavPaneItemsTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneItemsTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneItemsTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Typed as object, unlike SelectedItem further down, which is typed NavBarItem. Any value
		/// assigned here therefore reaches SetValue without a type check in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneSelectedItem")]
		public object CollapsedNavPaneSelectedItem {
			get { return GetValue<object>(NavBarGroup.CollapsedNavPaneSelectedItemProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CollapsedNavPaneSelectedItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CollapsedNavPaneSelectedItem")]
		public MarkupExtension CollapsedNavPaneSelectedItem_Source {
			get { return GetSource_(NavBarGroup.CollapsedNavPaneSelectedItemProperty); }
			set { SetSource(NavBarGroup.CollapsedNavPaneSelectedItemProperty, value); }
		}
		/// <summary>
		/// Command, CommandParameter and CommandTarget mirror three NavBarGroup properties typed as
		/// ICommand, object and IInputElement. This class only passes them to the base and never
		/// executes the command.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "Command")]
		public System.Windows.Input.ICommand Command {
			get { return GetValue<System.Windows.Input.ICommand>(NavBarGroup.CommandProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CommandProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "Command")]
		public MarkupExtension Command_Source {
			get { return GetSource_(NavBarGroup.CommandProperty); }
			set { SetSource(NavBarGroup.CommandProperty, value); }
		}
		/// <summary>
		/// Typed as object, so any parameter value, including null, is handed to SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CommandParameter")]
		public object CommandParameter {
			get { return GetValue<object>(NavBarGroup.CommandParameterProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CommandParameterProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CommandParameter")]
		public MarkupExtension CommandParameter_Source {
			get { return GetSource_(NavBarGroup.CommandParameterProperty); }
			set { SetSource(NavBarGroup.CommandParameterProperty, value); }
		}
		/// <summary>
		/// Typed as IInputElement, the WPF input interface, so only elements implementing it can be
		/// assigned through the typed setter.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "CommandTarget")]
		public System.Windows.IInputElement CommandTarget {
			get { return GetValue<System.Windows.IInputElement>(NavBarGroup.CommandTargetProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.CommandTargetProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "CommandTarget")]
		public MarkupExtension CommandTarget_Source {
			get { return GetSource_(NavBarGroup.CommandTargetProperty); }
			set { SetSource(NavBarGroup.CommandTargetProperty, value); }
		}
		/// <summary>
		/// Content is typed object and grouped under Data, like Header below. Its DataTemplate is
		/// the next pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "Content"), Category("Data")]
		public object Content {
			get { return GetValue<object>(NavBarGroup.ContentProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ContentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "Content"), Category("Data")]
		public MarkupExtension Content_Source {
			get { return GetSource_(NavBarGroup.ContentProperty); }
			set { SetSource(NavBarGroup.ContentProperty, value); }
		}
		/// <summary>
		/// DataTemplate for Content. It is in Templates like the other template pairs, and is set
		/// independently of Content.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ContentTemplate"), Category("Templates")]
		public System.Windows.DataTemplate ContentTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.ContentTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ContentTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ContentTemplate"), Category("Templates")]
		public MarkupExtension ContentTemplate_Source {
			get { return GetSource_(NavBarGroup.ContentTemplateProperty); }
			set { SetSource(NavBarGroup.ContentTemplateProperty, value); }
		}
		/// <summary>
		/// Uses the NavBar DisplayMode enum. ItemDisplayMode below uses the same enum type but a
		/// different key, so setting one never sets the other here.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "DisplayMode")]
		public DevExpress.Xpf.NavBar.DisplayMode DisplayMode {
			get { return GetValue<DevExpress.Xpf.NavBar.DisplayMode>(NavBarGroup.DisplayModeProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.DisplayModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "DisplayMode")]
		public MarkupExtension DisplayMode_Source {
			get { return GetSource_(NavBarGroup.DisplayModeProperty); }
			set { SetSource(NavBarGroup.DisplayModeProperty, value); }
		}
		/// <summary>
		/// DisplaySource enum, grouped under Appearance. It is the only pair typed with that enum
		/// in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "DisplaySource"), Category("Appearance")]
		public DevExpress.Xpf.NavBar.DisplaySource DisplaySource {
			get { return GetValue<DevExpress.Xpf.NavBar.DisplaySource>(NavBarGroup.DisplaySourceProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.DisplaySourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "DisplaySource"), Category("Appearance")]
		public MarkupExtension DisplaySource_Source {
			get { return GetSource_(NavBarGroup.DisplaySourceProperty); }
			set { SetSource(NavBarGroup.DisplaySourceProperty, value); }
		}
		/// <summary>
		/// FontSettings, ImageSettings and LayoutSettings each have an Item counterpart further
		/// down of the same type: ItemFontSettings, ItemImageSettings and ItemLayoutSettings. Each
		/// of the six uses its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "FontSettings")]
		public DevExpress.Xpf.NavBar.FontSettings FontSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.FontSettings>(NavBarGroup.FontSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.FontSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "FontSettings")]
		public MarkupExtension FontSettings_Source {
			get { return GetSource_(NavBarGroup.FontSettingsProperty); }
			set { SetSource(NavBarGroup.FontSettingsProperty, value); }
		}
		/// <summary>
		/// Typed as ControlTemplate like ActualGroupHeaderTemplate at the top, but under
		/// GroupHeaderTemplateProperty. A style can supply either or both, and this class does not
		/// relate them.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "GroupHeaderTemplate"), Category("Templates")]
		public System.Windows.Controls.ControlTemplate GroupHeaderTemplate {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(NavBarGroup.GroupHeaderTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.GroupHeaderTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "GroupHeaderTemplate"), Category("Templates")]
		public MarkupExtension GroupHeaderTemplate_Source {
			get { return GetSource_(NavBarGroup.GroupHeaderTemplateProperty); }
			set { SetSource(NavBarGroup.GroupHeaderTemplateProperty, value); }
		}
		/// <summary>
		/// The only nullable value type among these properties, so the typed setter accepts null as
		/// well as a ScrollMode value. Compare IsExpanded, IsVisible and NavigationPaneVisible,
		/// which are plain bool, and SelectedItemIndex, which is a plain int.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "GroupScrollMode"), Category("Appearance")]
		public System.Nullable<DevExpress.Xpf.NavBar.ScrollMode> GroupScrollMode {
			// GetValue is instantiated with Nullable<ScrollMode> here, so the getter's result may
			// be null. Callers must check HasValue before using the scroll mode.
			get { return GetValue<System.Nullable<DevExpress.Xpf.NavBar.ScrollMode>>(NavBarGroup.GroupScrollModeProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.GroupScrollModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "GroupScrollMode"), Category("Appearance")]
		public MarkupExtension GroupScrollMode_Source {
			get { return GetSource_(NavBarGroup.GroupScrollModeProperty); }
			set { SetSource(NavBarGroup.GroupScrollModeProperty, value); }
		}
		/// <summary>
		/// Header is typed object under Data. Its DataTemplate and DataTemplateSelector follow as
		/// two separate pairs.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "Header"), Category("Data")]
		public object Header {
			get { return GetValue<object>(NavBarGroup.HeaderProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.HeaderProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "Header"), Category("Data")]
		public MarkupExtension Header_Source {
			get { return GetSource_(NavBarGroup.HeaderProperty); }
			set { SetSource(NavBarGroup.HeaderProperty, value); }
		}
		/// <summary>
		/// DataTemplate for Header. HeaderTemplateSelector, next, is a separate key, and this class
		/// sets neither from the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "HeaderTemplate"), Category("Templates")]
		public System.Windows.DataTemplate HeaderTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.HeaderTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.HeaderTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "HeaderTemplate"), Category("Templates")]
		public MarkupExtension HeaderTemplate_Source {
			get { return GetSource_(NavBarGroup.HeaderTemplateProperty); }
			set { SetSource(NavBarGroup.HeaderTemplateProperty, value); }
		}
		/// <summary>
		/// DataTemplateSelector for Header, grouped under Templates.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "HeaderTemplateSelector"), Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector HeaderTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.HeaderTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.HeaderTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "HeaderTemplateSelector"), Category("Templates")]
		public MarkupExtension HeaderTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.HeaderTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.HeaderTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// ImageSettings for the group. ItemImageSettings below has the same type and a separate
		/// key.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSettings")]
		public DevExpress.Xpf.NavBar.ImageSettings ImageSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.ImageSettings>(NavBarGroup.ImageSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ImageSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSettings")]
		public MarkupExtension ImageSettings_Source {
			get { return GetSource_(NavBarGroup.ImageSettingsProperty); }
			set { SetSource(NavBarGroup.ImageSettingsProperty, value); }
		}
		/// <summary>
		/// ImageSource and ImageSourceInNavPaneMenu, right below, are both typed ImageSource and
		/// both grouped under Data. They use separate keys, so setting one image never fills the
		/// other here.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSource"), Category("Data")]
		public System.Windows.Media.ImageSource ImageSource {
			get { return GetValue<System.Windows.Media.ImageSource>(NavBarGroup.ImageSourceProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ImageSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSource"), Category("Data")]
		public MarkupExtension ImageSource_Source {
			get { return GetSource_(NavBarGroup.ImageSourceProperty); }
			set { SetSource(NavBarGroup.ImageSourceProperty, value); }
		}
		/// <summary>
		/// Second ImageSource pair, under ImageSourceInNavPaneMenuProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSourceInNavPaneMenu"), Category("Data")]
		public System.Windows.Media.ImageSource ImageSourceInNavPaneMenu {
			get { return GetValue<System.Windows.Media.ImageSource>(NavBarGroup.ImageSourceInNavPaneMenuProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ImageSourceInNavPaneMenuProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ImageSourceInNavPaneMenu"), Category("Data")]
		public MarkupExtension ImageSourceInNavPaneMenu_Source {
			get { return GetSource_(NavBarGroup.ImageSourceInNavPaneMenuProperty); }
			set { SetSource(NavBarGroup.ImageSourceInNavPaneMenuProperty, value); }
		}
		/// <summary>
		/// GetValue is instantiated with bool, a value type, so this getter always returns true or
		/// false and cannot report a missing value as null, unlike GroupScrollMode.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "IsExpanded"), Category("Appearance")]
		public bool IsExpanded {
			get { return GetValue<bool>(NavBarGroup.IsExpandedProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.IsExpandedProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "IsExpanded"), Category("Appearance")]
		public MarkupExtension IsExpanded_Source {
			get { return GetSource_(NavBarGroup.IsExpandedProperty); }
			set { SetSource(NavBarGroup.IsExpandedProperty, value); }
		}
		/// <summary>
		/// Plain bool under Appearance. It mirrors NavBarGroup.IsVisibleProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "IsVisible"), Category("Appearance")]
		public bool IsVisible {
			get { return GetValue<bool>(NavBarGroup.IsVisibleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.IsVisibleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "IsVisible"), Category("Appearance")]
		public MarkupExtension IsVisible_Source {
			get { return GetSource_(NavBarGroup.IsVisibleProperty); }
			set { SetSource(NavBarGroup.IsVisibleProperty, value); }
		}
		/// <summary>
		/// Same DisplayMode enum type as DisplayMode above, under ItemDisplayModeProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemDisplayMode")]
		public DevExpress.Xpf.NavBar.DisplayMode ItemDisplayMode {
			get { return GetValue<DevExpress.Xpf.NavBar.DisplayMode>(NavBarGroup.ItemDisplayModeProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemDisplayModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemDisplayMode")]
		public MarkupExtension ItemDisplayMode_Source {
			get { return GetSource_(NavBarGroup.ItemDisplayModeProperty); }
			set { SetSource(NavBarGroup.ItemDisplayModeProperty, value); }
		}
		/// <summary>
		/// Item counterpart of FontSettings, also typed FontSettings.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemFontSettings")]
		public DevExpress.Xpf.NavBar.FontSettings ItemFontSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.FontSettings>(NavBarGroup.ItemFontSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemFontSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemFontSettings")]
		public MarkupExtension ItemFontSettings_Source {
			get { return GetSource_(NavBarGroup.ItemFontSettingsProperty); }
			set { SetSource(NavBarGroup.ItemFontSettingsProperty, value); }
		}
		/// <summary>
		/// Item counterpart of ImageSettings, also typed ImageSettings.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemImageSettings")]
		public DevExpress.Xpf.NavBar.ImageSettings ItemImageSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.ImageSettings>(NavBarGroup.ItemImageSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemImageSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemImageSettings")]
		public MarkupExtension ItemImageSettings_Source {
			get { return GetSource_(NavBarGroup.ItemImageSettingsProperty); }
			set { SetSource(NavBarGroup.ItemImageSettingsProperty, value); }
		}
		/// <summary>
		/// Item counterpart of LayoutSettings, also typed LayoutSettings, with no Category like the
		/// group-level pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemLayoutSettings")]
		public DevExpress.Xpf.NavBar.LayoutSettings ItemLayoutSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.LayoutSettings>(NavBarGroup.ItemLayoutSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemLayoutSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemLayoutSettings")]
		public MarkupExtension ItemLayoutSettings_Source {
			get { return GetSource_(NavBarGroup.ItemLayoutSettingsProperty); }
			set { SetSource(NavBarGroup.ItemLayoutSettingsProperty, value); }
		}
		/// <summary>
		/// Typed IEnumerable like CollapsedNavPaneItemsSource, but under ItemsSourceProperty, a
		/// different key.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemsSource")]
		public System.Collections.IEnumerable ItemsSource {
			get { return GetValue<System.Collections.IEnumerable>(NavBarGroup.ItemsSourceProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemsSource")]
		public MarkupExtension ItemsSource_Source {
			get { return GetSource_(NavBarGroup.ItemsSourceProperty); }
			set { SetSource(NavBarGroup.ItemsSourceProperty, value); }
		}
		/// <summary>
		/// ItemStyle and ItemVisualStyle further down are both typed Style but use different keys.
		/// Only ItemVisualStyle is grouped under Appearance; ItemStyle has no Category.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemStyle")]
		public System.Windows.Style ItemStyle {
			get { return GetValue<System.Windows.Style>(NavBarGroup.ItemStyleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemStyle")]
		public MarkupExtension ItemStyle_Source {
			get { return GetSource_(NavBarGroup.ItemStyleProperty); }
			set { SetSource(NavBarGroup.ItemStyleProperty, value); }
		}
		/// <summary>
		/// DataTemplate for items. Its selector is the next pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemTemplate"), Category("Templates")]
		public System.Windows.DataTemplate ItemTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.ItemTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemTemplate"), Category("Templates")]
		public MarkupExtension ItemTemplate_Source {
			get { return GetSource_(NavBarGroup.ItemTemplateProperty); }
			set { SetSource(NavBarGroup.ItemTemplateProperty, value); }
		}
		/// <summary>
		/// DataTemplateSelector for items, grouped under Templates.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemTemplateSelector"), Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector ItemTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.ItemTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemTemplateSelector"), Category("Templates")]
		public MarkupExtension ItemTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.ItemTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.ItemTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Second item Style pair, under ItemVisualStyleProperty. VisualStyle at the end of the
		/// class is its group-level counterpart.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemVisualStyle"), Category("Appearance")]
		public System.Windows.Style ItemVisualStyle {
			get { return GetValue<System.Windows.Style>(NavBarGroup.ItemVisualStyleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.ItemVisualStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "ItemVisualStyle"), Category("Appearance")]
		public MarkupExtension ItemVisualStyle_Source {
			get { return GetSource_(NavBarGroup.ItemVisualStyleProperty); }
			set { SetSource(NavBarGroup.ItemVisualStyleProperty, value); }
		}
		/// <summary>
		/// Group-level LayoutSettings, same type as ItemLayoutSettings above.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "LayoutSettings")]
		public DevExpress.Xpf.NavBar.LayoutSettings LayoutSettings {
			get { return GetValue<DevExpress.Xpf.NavBar.LayoutSettings>(NavBarGroup.LayoutSettingsProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.LayoutSettingsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "LayoutSettings")]
		public MarkupExtension LayoutSettings_Source {
			get { return GetSource_(NavBarGroup.LayoutSettingsProperty); }
			set { SetSource(NavBarGroup.LayoutSettingsProperty, value); }
		}
		/// <summary>
		/// Plain bool like IsVisible, but a separate key. Setting IsVisible does not set this in
		/// the style.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavigationPaneVisible"), Category("Appearance")]
		public bool NavigationPaneVisible {
			get { return GetValue<bool>(NavBarGroup.NavigationPaneVisibleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavigationPaneVisibleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavigationPaneVisible"), Category("Appearance")]
		public MarkupExtension NavigationPaneVisible_Source {
			get { return GetSource_(NavBarGroup.NavigationPaneVisibleProperty); }
			set { SetSource(NavBarGroup.NavigationPaneVisibleProperty, value); }
		}
		/// <summary>
		/// NavPaneGroupButtonTemplate and NavPaneOverflowGroupTemplate are each a DataTemplate
		/// followed by a matching DataTemplateSelector pair. That makes four pairs from here to
		/// NavPaneOverflowGroupTemplateSelector_Source, all under Templates.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneGroupButtonTemplate"), Category("Templates")]
		public System.Windows.DataTemplate NavPaneGroupButtonTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.NavPaneGroupButtonTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavPaneGroupButtonTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneGroupButtonTemplate"), Category("Templates")]
		public MarkupExtension NavPaneGroupButtonTemplate_Source {
			get { return GetSource_(NavBarGroup.NavPaneGroupButtonTemplateProperty); }
			set { SetSource(NavBarGroup.NavPaneGroupButtonTemplateProperty, value); }
		}
		/// <summary>
		/// Selector paired with NavPaneGroupButtonTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneGroupButtonTemplateSelector"), Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector NavPaneGroupButtonTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.NavPaneGroupButtonTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavPaneGroupButtonTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneGroupButtonTemplateSelector"), Category("Templates")]
		public MarkupExtension NavPaneGroupButtonTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.NavPaneGroupButtonTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.NavPaneGroupButtonTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// DataTemplate under NavPaneOverflowGroupTemplateProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneOverflowGroupTemplate"), Category("Templates")]
		public System.Windows.DataTemplate NavPaneOverflowGroupTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.NavPaneOverflowGroupTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavPaneOverflowGroupTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneOverflowGroupTemplate"), Category("Templates")]
		public MarkupExtension NavPaneOverflowGroupTemplate_Source {
			get { return GetSource_(NavBarGroup.NavPaneOverflowGroupTemplateProperty); }
			set { SetSource(NavBarGroup.NavPaneOverflowGroupTemplateProperty, value); }
		}
		/// <summary>
		/// Selector paired with NavPaneOverflowGroupTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneOverflowGroupTemplateSelector"), Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector NavPaneOverflowGroupTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.NavPaneOverflowGroupTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavPaneOverflowGroupTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneOverflowGroupTemplateSelector"), Category("Templates")]
		public MarkupExtension NavPaneOverflowGroupTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.NavPaneOverflowGroupTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.NavPaneOverflowGroupTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// ShowMode enum, the only pair here typed with it. It has no Category.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneShowMode")]
		public DevExpress.Xpf.NavBar.ShowMode NavPaneShowMode {
			get { return GetValue<DevExpress.Xpf.NavBar.ShowMode>(NavBarGroup.NavPaneShowModeProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.NavPaneShowModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "NavPaneShowMode")]
		public MarkupExtension NavPaneShowMode_Source {
			get { return GetSource_(NavBarGroup.NavPaneShowModeProperty); }
			set { SetSource(NavBarGroup.NavPaneShowModeProperty, value); }
		}
		/// <summary>
		/// PeekFormTemplate and PeekFormTemplateSelector are a DataTemplate and a selector, both
		/// without a Category attribute, unlike the other template pairs.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "PeekFormTemplate")]
		public System.Windows.DataTemplate PeekFormTemplate {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.PeekFormTemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.PeekFormTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "PeekFormTemplate")]
		public MarkupExtension PeekFormTemplate_Source {
			get { return GetSource_(NavBarGroup.PeekFormTemplateProperty); }
			set { SetSource(NavBarGroup.PeekFormTemplateProperty, value); }
		}
		/// <summary>
		/// Selector paired with PeekFormTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "PeekFormTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector PeekFormTemplateSelector {
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(NavBarGroup.PeekFormTemplateSelectorProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.PeekFormTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "PeekFormTemplateSelector")]
		public MarkupExtension PeekFormTemplateSelector_Source {
			get { return GetSource_(NavBarGroup.PeekFormTemplateSelectorProperty); }
			set { SetSource(NavBarGroup.PeekFormTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// SelectedItem and SelectedItemIndex are separate keys, and this class never derives one
		/// from the other. For example, a style setting SelectedItemIndex = 2 passes only that int
		/// to SetValue and leaves SelectedItem untouched here.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "SelectedItem")]
		public DevExpress.Xpf.NavBar.NavBarItem SelectedItem {
			get { return GetValue<DevExpress.Xpf.NavBar.NavBarItem>(NavBarGroup.SelectedItemProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.SelectedItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "SelectedItem")]
		public MarkupExtension SelectedItem_Source {
			get { return GetSource_(NavBarGroup.SelectedItemProperty); }
			set { SetSource(NavBarGroup.SelectedItemProperty, value); }
		}
		/// <summary>
		/// Plain int under Data. A value such as -1 or 5 is passed to SetValue unchanged, since
		/// this class checks no range.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "SelectedItemIndex"), Category("Data")]
		public int SelectedItemIndex {
			get { return GetValue<int>(NavBarGroup.SelectedItemIndexProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.SelectedItemIndexProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "SelectedItemIndex"), Category("Data")]
		public MarkupExtension SelectedItemIndex_Source {
			get { return GetSource_(NavBarGroup.SelectedItemIndexProperty); }
			set { SetSource(NavBarGroup.SelectedItemIndexProperty, value); }
		}
		/// <summary>
		/// Typed DataTemplate, not ControlTemplate, even though the two group header templates
		/// above are ControlTemplates. Assigning a ControlTemplate through this typed setter does
		/// not compile.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "Template"), Category("Templates")]
		public System.Windows.DataTemplate Template {
			get { return GetValue<System.Windows.DataTemplate>(NavBarGroup.TemplateProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.TemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(NavBarGroup), "Template"), Category("Templates")]
		public MarkupExtension Template_Source {
			get { return GetSource_(NavBarGroup.TemplateProperty); }
			set { SetSource(NavBarGroup.TemplateProperty, value); }
		}
		/// <summary>
		/// Last pair: a Style under Appearance, the group-level match for ItemVisualStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "VisualStyle"), Category("Appearance")]
		public System.Windows.Style VisualStyle {
			get { return GetValue<System.Windows.Style>(NavBarGroup.VisualStyleProperty, typeof(NavBarGroup)); }
			set { SetValue(NavBarGroup.VisualStyleProperty, value); }
		}
		/// <summary>
		/// MarkupExtension half for VisualStyleProperty. It follows the same GetSource_/SetSource
		/// pattern as every other _Source property.
		/// </summary>
		[DXTypedStyleDescription(typeof(NavBarGroup), "VisualStyle"), Category("Appearance")]
		public MarkupExtension VisualStyle_Source {
			get { return GetSource_(NavBarGroup.VisualStyleProperty); }
			set { SetSource(NavBarGroup.VisualStyleProperty, value); }
		}
	}
}
