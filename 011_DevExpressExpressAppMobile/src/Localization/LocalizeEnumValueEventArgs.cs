/*
 * Event arguments that carry an enum type and one of its values together with the localized text.
 * The base property name is an empty string, so the value is identified by EnumType and
 * LocalizedEnumValue.
 */
using System;

namespace DevExpress.ExpressApp.Mobile.Localization {
	public class LocalizeEnumValueEventArgs : LocalizeValueEventArgs {
		private Type enumType;
		private object localizedEnumValue;
		public LocalizeEnumValueEventArgs(Type enumType, object localizedEnumValue, string localizedValue)
			: base("", localizedValue) {
			this.enumType = enumType;
			this.localizedEnumValue = localizedEnumValue;
		}
		public Type EnumType { get { return enumType; } }
		public object LocalizedEnumValue { get { return localizedEnumValue; } }
	}
}
