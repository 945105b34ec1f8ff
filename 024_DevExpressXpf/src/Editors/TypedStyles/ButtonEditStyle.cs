/*
 * Exposes the ButtonEdit editor's own settings as typed, designer-visible members of a style
 * object that inherits the text-editor settings from TextEditStyle. Each setting comes as a pair
 * that targets the same ButtonEdit dependency-property key. The plain member reads through
 * GetValue<T>(key, typeof(ButtonEdit)) and writes through SetValue(key, value). The companion
 * "_Source" member reads through GetSource_ and writes through SetSource, so a markup extension
 * can be supplied for that key instead of a literal. The DefaultButtonClick event is not stored
 * here: subscriptions are passed to AddHandler/RemoveHandler with the routed-event key.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Internal;
using System.Windows.Markup;
using DevExpress.Xpf.Markup;
using DevExpress.Xpf.Editors.Settings;
using System.ComponentModel.Design;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Settings.Extension;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.TypedStyles;

namespace DevExpress.Xpf.Editors.TypedStyles {
	/// <summary>
	/// Holds only ButtonEdit-specific members. Text-editing settings such as masks come from the
	/// TextEditStyle base, so a ButtonEdit style can mix both sets.
	/// </summary>
	public class ButtonEditStyle : TextEditStyle {
		/// <summary>
		/// Reports ButtonEdit as the control type this style describes. The property accessors
		/// below still pass typeof(ButtonEdit) themselves, so changing this return value alone does
		/// not change which owner they name.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(DevExpress.Xpf.Editors.ButtonEdit);
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"AllowDefaultButton")]
		[Category(@"Behavior")]
		public System.Nullable<System.Boolean> AllowDefaultButton { 
			// Nullable<bool> matches the generic argument given to GetValue, so the getter can
			// return null as well as true or false. Changing the property type without changing
			// the generic argument would make the two disagree.
			get { return GetValue<System.Nullable<System.Boolean>>(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"AllowDefaultButton")]
		[Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension AllowDefaultButton_Source {
			// Shares AllowDefaultButtonProperty with the plain AllowDefaultButton member. This one
			// carries a MarkupExtension rather than a bool, so the setting can be given as an
			// extension instead of a literal.
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"Buttons")]
		[Category(@"Common Properties")]
		public DevExpress.Xpf.Editors.ButtonInfoCollection Buttons { 
			// The setter passes the ButtonInfoCollection reference straight to SetValue. Assigning
			// this property hands over a collection object rather than adding items to one.
			get { return GetValue<DevExpress.Xpf.Editors.ButtonInfoCollection>(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"Buttons")]
		[Category(@"Common Properties")]
		public System.Windows.Markup.MarkupExtension Buttons_Source {
			// Companion of Buttons on ButtonsProperty. It lets the collection come from a markup
			// extension in place of an inline collection.
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonsSource")]
		public System.Collections.IEnumerable ButtonsSource { 
			// A separate key from Buttons (ButtonsSourceProperty), typed only as IEnumerable, so
			// any enumerable can be assigned. It has no Category attribute, unlike Buttons.
			get { return GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonsSource")]
		public System.Windows.Markup.MarkupExtension ButtonsSource_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplate")]
		public System.Windows.DataTemplate ButtonTemplate { 
			// ButtonTemplate and ButtonTemplateSelector use separate keys. The style can hold a
			// template, a selector, or both, with no check between them here.
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplate")]
		public System.Windows.Markup.MarkupExtension ButtonTemplate_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector ButtonTemplateSelector { 
			// Typed as the WPF DataTemplateSelector base class, so any subclass of it can be
			// assigned.
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplateSelector")]
		public System.Windows.Markup.MarkupExtension ButtonTemplateSelector_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"IsTextEditable")]
		[Category(@"Behavior")]
		public System.Nullable<System.Boolean> IsTextEditable { 
			// Nullable like AllowDefaultButton, so null is a valid value to store and read back
			// alongside true and false.
			get { return GetValue<System.Nullable<System.Boolean>>(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"IsTextEditable")]
		[Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension IsTextEditable_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"NullValueButtonPlacement")]
		[Category(@"Behavior")]
		public System.Nullable<DevExpress.Xpf.Editors.EditorPlacement> NullValueButtonPlacement { 
			// Nullable<EditorPlacement> lets the getter return null in addition to the enum's
			// values. The generic argument to GetValue must stay the same nullable type.
			get { return GetValue<System.Nullable<DevExpress.Xpf.Editors.EditorPlacement>>(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"NullValueButtonPlacement")]
		[Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension NullValueButtonPlacement_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowEditorButtons")]
		[Category(@"Behavior")]
		public System.Boolean ShowEditorButtons { 
			// Declared as plain bool, unlike the nullable flags above, so this getter cannot
			// return null. GetValue is asked for System.Boolean to match.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowEditorButtons")]
		[Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension ShowEditorButtons_Source {
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowText")]
		[Category(@"Behavior")]
		public System.Boolean ShowText { 
			// Plain bool like ShowEditorButtons; the getter always yields true or false.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowText")]
		[Category(@"Behavior")]
		public System.Windows.Markup.MarkupExtension ShowText_Source {
			// Supplies ShowTextProperty from a markup extension; it shares the key with ShowText
			// above.
			get { return GetSource_(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty); }
			set { SetSource(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"DefaultButtonClick")]
		[Category(@"Action")]
		public event System.Windows.RoutedEventHandler DefaultButtonClick { 
			// The add and remove accessors forward the handler with DefaultButtonClickEvent. The
			// class keeps no delegate field, so subscribers are held wherever AddHandler stores
			// them.
			add { AddHandler(DevExpress.Xpf.Editors.ButtonEdit.DefaultButtonClickEvent, value); }
			remove { RemoveHandler(DevExpress.Xpf.Editors.ButtonEdit.DefaultButtonClickEvent, value); }
		}
	}
}
