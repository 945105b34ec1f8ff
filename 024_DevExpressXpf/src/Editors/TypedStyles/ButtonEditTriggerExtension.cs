/*
 * Exposes ButtonEdit settings as typed members of a trigger extension built on
 * TextEditTriggerExtension. Each member maps to one ButtonEdit dependency-property key, reading
 * through GetValue<T>(key, typeof(ButtonEdit)) and writing through SetValue. Unlike the style
 * class, there are no "_Source" companions and no event. The class also exposes three button-list
 * keys, LeftButtons, RightButtons and SortedButtons, which are hidden from property grids.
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

namespace DevExpress.Xpf.Editors.TypedStyles {
	/// <summary>
	/// Inherits TextEdit-level members from TextEditTriggerExtension, so a trigger for a ButtonEdit
	/// can also set text-editing keys. It has no GetTargetType override.
	/// </summary>
	public class ButtonEditTriggerExtension : TextEditTriggerExtension {
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"AllowDefaultButton")]
		[Category(@"Behavior")]
		public System.Nullable<System.Boolean> AllowDefaultButton { 
			// Nullable<bool>, matching the style class, so null can be set and returned here too.
			get { return GetValue<System.Nullable<System.Boolean>>(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.AllowDefaultButtonProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"Buttons")]
		[Category(@"Common Properties")]
		public DevExpress.Xpf.Editors.ButtonInfoCollection Buttons { 
			// The setter passes the collection reference to SetValue as given rather than merging
			// items into an existing collection.
			get { return GetValue<DevExpress.Xpf.Editors.ButtonInfoCollection>(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonsSource")]
		public System.Collections.IEnumerable ButtonsSource { 
			// IEnumerable-typed and separate from Buttons, so both keys can be given values in one
			// trigger.
			get { return GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplate")]
		public System.Windows.DataTemplate ButtonTemplate { 
			// Template and selector stay independent keys here as well; nothing in this class
			// checks that only one is set.
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ButtonTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector ButtonTemplateSelector { 
			get { return GetValue<System.Windows.Controls.DataTemplateSelector>(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ButtonTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"IsTextEditable")]
		[Category(@"Behavior")]
		public System.Nullable<System.Boolean> IsTextEditable { 
			// Nullable<bool>; its generic argument must match the declared type, as with
			// AllowDefaultButton.
			get { return GetValue<System.Nullable<System.Boolean>>(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.IsTextEditableProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"NullValueButtonPlacement")]
		[Category(@"Behavior")]
		public System.Nullable<DevExpress.Xpf.Editors.EditorPlacement> NullValueButtonPlacement { 
			// The nullable enum lets the trigger carry null as a value for
			// NullValueButtonPlacementProperty.
			get { return GetValue<System.Nullable<DevExpress.Xpf.Editors.EditorPlacement>>(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.NullValueButtonPlacementProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowEditorButtons")]
		[Category(@"Behavior")]
		public System.Boolean ShowEditorButtons { 
			// Plain bool, so the getter cannot produce null for this key.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ShowEditorButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"ShowText")]
		[Category(@"Behavior")]
		public System.Boolean ShowText { 
			// Plain bool, like ShowEditorButtons; the getter always yields true or false.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.ShowTextProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"LeftButtons")]
		[Browsable(false)]
		public System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase> LeftButtons { 
			// Browsable(false) keeps LeftButtons out of property grids, but it stays public and
			// settable in code. It holds a sequence of ButtonInfoBase rather than a
			// ButtonInfoCollection.
			get { return GetValue<System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase>>(DevExpress.Xpf.Editors.ButtonEdit.LeftButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.LeftButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"RightButtons")]
		[Browsable(false)]
		public System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase> RightButtons { 
			// Mirrors LeftButtons on RightButtonsProperty, with the same element type and the same
			// hidden-from-grid attribute.
			get { return GetValue<System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase>>(DevExpress.Xpf.Editors.ButtonEdit.RightButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.RightButtonsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.ButtonEdit), @"SortedButtons")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase> SortedButtons { 
			// Besides Browsable(false), EditorBrowsable(Never) keeps it out of IntelliSense, yet
			// the getter and setter still reach SortedButtonsProperty like the others.
			get { return GetValue<System.Collections.Generic.IEnumerable<DevExpress.Xpf.Editors.ButtonInfoBase>>(DevExpress.Xpf.Editors.ButtonEdit.SortedButtonsProperty, typeof(DevExpress.Xpf.Editors.ButtonEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.ButtonEdit.SortedButtonsProperty, value); }
		}
	}
}
