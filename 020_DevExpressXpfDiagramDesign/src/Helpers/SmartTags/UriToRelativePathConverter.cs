/*
 * Display converter that strips the assembly prefix from a component URI and unescapes the rest.
 * Values that are not URIs, or that lack the component marker, pass through unchanged, and
 * converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Diagram.Design.Helpers.SmartTags {
	public class UriToRelativePathConverter : MarkupExtension, IValueConverter {
		const string Component = ";component/";
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			Uri uri = value as Uri;
			if(uri == null || !uri.OriginalString.Contains(Component)) {
				return value;
			}
			// Example: "/Lib;component/img/a%20b.png" gives a prefix of 15 characters. The
			// unescaped string minus its first 15 characters is "img/a b.png".
			int index = uri.OriginalString.IndexOf(Component) + Component.Length;
			string tmp = uri.OriginalString.Substring(0, index);
			return Uri.UnescapeDataString(uri.OriginalString).Remove(0, tmp.Length);
		}
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
		/// <summary>
		/// Returning the instance itself lets XAML use the converter directly as a markup
		/// extension.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}
	}
}
