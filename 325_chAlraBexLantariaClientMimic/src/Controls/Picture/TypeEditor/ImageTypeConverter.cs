/*
 * Controls how the picture property shows in a grid: typed text is refused, and the property shows
 * as a file name or a prompt.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture.TypeEditor
{
    public class ImageTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Refusing strings stops the grid from accepting typed text, so a picture can be set
            // only through the editor.
            if (sourceType == typeof(string))
            {
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
                                         Type destinationType)
        {
            // The prompt resource is returned when the context instance is not a picture
            // descriptor or when the control has no BackImage. Otherwise the stored file name, not
            // the image, is displayed.
            if (destinationType == typeof(string))
            {
                var descriptor = context.Instance as MimicPictureTypeDescriptor;
                {
                    if (descriptor != null)
                    {
                        var control = (MimicPictureControl) descriptor.Component;
                        if (control.BackImage == null)
                        {
                            return Properties.Resources.ImageTypeConverterConvertToClick_on_button_to_choose_picture;
                        }
                        return control.InternalImageName;
                    }

                    return Properties.Resources.ImageTypeConverterConvertToClick_on_button_to_choose_picture;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
