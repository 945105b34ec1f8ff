using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator
{
    public class MimicStatusIndicatorTypeDescriptor : BaseMimicTypeDescriptor
    {
        public MimicStatusIndicator Control { get; }

        public MimicStatusIndicatorModel Model { get; }

        public MimicStatusIndicatorTypeDescriptor(MimicStatusIndicator control, MimicStatusIndicatorModel model)
            : base(control)
        {
            Control = control;
            Model = model;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties(Control, attributes);

            List<PropertyDescriptor> propertyDescriptors = GetCommonControlsProperties(controlProperties);

            PropertyDescriptorCollection modelProperties = TypeDescriptor.GetProperties(Model, attributes);
            propertyDescriptors.AddRange(GetMimicProperties(modelProperties));
            propertyDescriptors.AddRange(GetMimicProperties(controlProperties));

            return new PropertyDescriptorCollection(propertyDescriptors.ToArray());
        }
    }
}
