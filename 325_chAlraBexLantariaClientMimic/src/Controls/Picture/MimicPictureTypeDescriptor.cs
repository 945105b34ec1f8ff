/*
 * Supplies the picture control's editable properties in a fixed order: common ones,
 * InternalImageName, then mimic ones. The image converter and the image editor use this descriptor
 * as context.Instance and cast its Component back to MimicPictureControl.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture
{
    public class MimicPictureTypeDescriptor : BaseMimicTypeDescriptor
    {
        private readonly MimicPictureControl m_control;

        public MimicPictureTypeDescriptor(MimicPictureControl control)
            : base(control)
        {
            m_control = control;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var propertyDescriptors = TypeDescriptor.GetProperties(m_control, attributes);
            var properties = GetCommonControlsProperties(propertyDescriptors);
            properties.Add(propertyDescriptors[@"InternalImageName"]);
            properties.AddRange(GetMimicProperties(propertyDescriptors));

            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
