/*
 * Exposes TextEdit settings as typed members of a trigger extension built on
 * TextEditBaseTriggerExtension. Each member maps to one TextEdit dependency-property key, reading
 * through GetValue<T>(key, typeof(TextEdit)) and writing through SetValue(key, value). The
 * declared property type and GetValue's generic argument are kept identical, so each read is
 * requested as the property's own type. Category attributes group the members in property grids,
 * and HighlightedText and HighlightedTextCriteria are hidden from them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Internal;
using System.Windows.Markup;
using DevExpress.Xpf.Markup;
using DevExpress.Xpf.Editors.Settings;
using System.ComponentModel.Design;
using System.Windows.Controls;
using System.Globalization;
using DevExpress.Xpf.Editors.Settings.Extension;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel.Design.Serialization;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Editors.TypedStyles {
	/// <summary>
	/// Sits between the base-editor trigger extension and ButtonEditTriggerExtension. Members added
	/// here are inherited by the ButtonEdit trigger, which names TextEdit as their owner type.
	/// </summary>
	public class TextEditTriggerExtension : TextEditBaseTriggerExtension {
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"AllowSpinOnMouseWheel")]
		[Category(@"Behavior")]
		public System.Boolean AllowSpinOnMouseWheel { 
			// A plain bool, so this trigger cannot carry null for AllowSpinOnMouseWheelProperty.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.AllowSpinOnMouseWheelProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.AllowSpinOnMouseWheelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"CharacterCasing")]
		public System.Windows.Controls.CharacterCasing CharacterCasing { 
			// Uses the WPF CharacterCasing enum directly. It is one of the few members here
			// without a Category attribute.
			get { return GetValue<System.Windows.Controls.CharacterCasing>(DevExpress.Xpf.Editors.TextEdit.CharacterCasingProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.CharacterCasingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"Mask")]
		[Category(@"Mask")]
		public System.String Mask { 
			// A string-typed mask. No check is made here on the string's contents, so any string,
			// including null, reaches SetValue unchanged.
			get { return GetValue<System.String>(DevExpress.Xpf.Editors.TextEdit.MaskProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskAutoComplete")]
		[Category(@"Mask")]
		public DevExpress.Xpf.Editors.AutoCompleteType MaskAutoComplete { 
			// Typed as the editor library's AutoCompleteType enum. It is grouped under "Mask" with
			// the other mask settings.
			get { return GetValue<DevExpress.Xpf.Editors.AutoCompleteType>(DevExpress.Xpf.Editors.TextEdit.MaskAutoCompleteProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskAutoCompleteProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskBeepOnError")]
		[Category(@"Mask")]
		public System.Boolean MaskBeepOnError { 
			// Plain bool, like most mask flags here; none of them are nullable.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.MaskBeepOnErrorProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskBeepOnErrorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskCulture")]
		[Category(@"Mask")]
		public System.Globalization.CultureInfo MaskCulture { 
			// Takes a CultureInfo object rather than a culture name, so callers pass an instance.
			// The reference goes to SetValue as given.
			get { return GetValue<System.Globalization.CultureInfo>(DevExpress.Xpf.Editors.TextEdit.MaskCultureProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskCultureProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskIgnoreBlank")]
		[Category(@"Mask")]
		public System.Boolean MaskIgnoreBlank { 
			// Plain bool under the "Mask" category, read back with GetValue<bool>.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.MaskIgnoreBlankProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskIgnoreBlankProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskPlaceHolder")]
		[Category(@"Mask")]
		public System.Char MaskPlaceHolder { 
			// A single Char, so exactly one placeholder character can be set per trigger.
			get { return GetValue<System.Char>(DevExpress.Xpf.Editors.TextEdit.MaskPlaceHolderProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskPlaceHolderProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskSaveLiteral")]
		[Category(@"Mask")]
		public System.Boolean MaskSaveLiteral { 
			// Plain bool in the "Mask" group; GetValue is asked for System.Boolean to match.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.MaskSaveLiteralProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskSaveLiteralProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskShowPlaceHolders")]
		[Category(@"Mask")]
		public System.Boolean MaskShowPlaceHolders { 
			// Plain bool like the other mask flags; it cannot be null.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.MaskShowPlaceHoldersProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskShowPlaceHoldersProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskType")]
		[Category(@"Mask")]
		public DevExpress.Xpf.Editors.MaskType MaskType { 
			// Typed as the library's MaskType enum. It sits beside Mask under the same "Mask"
			// category.
			get { return GetValue<DevExpress.Xpf.Editors.MaskType>(DevExpress.Xpf.Editors.TextEdit.MaskTypeProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskTypeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"MaskUseAsDisplayFormat")]
		[Category(@"Mask")]
		public System.Boolean MaskUseAsDisplayFormat { 
			// Plain bool in the "Mask" group, read back as System.Boolean.
			get { return GetValue<System.Boolean>(DevExpress.Xpf.Editors.TextEdit.MaskUseAsDisplayFormatProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.MaskUseAsDisplayFormatProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"TextDecorations")]
		[Category(@"Text")]
		public System.Windows.TextDecorationCollection TextDecorations { 
			// The setter passes a TextDecorationCollection reference, so the whole decoration set
			// is supplied at once.
			get { return GetValue<System.Windows.TextDecorationCollection>(DevExpress.Xpf.Editors.TextEdit.TextDecorationsProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.TextDecorationsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"HighlightedText")]
		[Browsable(false)]
		public System.String HighlightedText { 
			// Browsable(false) hides it from property grids only; it stays public and can be set
			// from code or markup.
			get { return GetValue<System.String>(DevExpress.Xpf.Editors.TextEdit.HighlightedTextProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.HighlightedTextProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DevExpress.Xpf.Editors.TextEdit), @"HighlightedTextCriteria")]
		[Browsable(false)]
		public DevExpress.Xpf.Editors.HighlightedTextCriteria HighlightedTextCriteria { 
			// Paired with HighlightedText and hidden the same way. It is typed as the library's
			// HighlightedTextCriteria.
			get { return GetValue<DevExpress.Xpf.Editors.HighlightedTextCriteria>(DevExpress.Xpf.Editors.TextEdit.HighlightedTextCriteriaProperty, typeof(DevExpress.Xpf.Editors.TextEdit)); }
			set { SetValue(DevExpress.Xpf.Editors.TextEdit.HighlightedTextCriteriaProperty, value); }
		}
	}
}
