// Stand-in for DevExpress Utils: an image collection stream read from a resource text; the text names no images, so the collection starts empty
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class ImageCollectionStreamerConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				return new ImageCollectionStreamer(new ImageList().Images);
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
