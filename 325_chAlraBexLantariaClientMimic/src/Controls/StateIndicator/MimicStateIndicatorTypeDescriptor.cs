/*
 * Builds the property list for a state indicator by merging the control's common properties, the
 * mimic-tagged properties of the model and of the control, and the control's BorderStyle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public class MimicStateIndicatorTypeDescriptor : BaseMimicTypeDescriptor
    {
        public MimicStateIndicator Control { get; }

        public MimicStateIndicatorModel Model { get; }

        public MimicStateIndicatorTypeDescriptor(MimicStateIndicator control, MimicStateIndicatorModel model)
            : base(control)
        {
            Control = control;
            Model = model;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The same attribute filter is applied to both the control and the model, so both
            // lists are filtered alike.
            PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties(Control, attributes);

            List<PropertyDescriptor> propertyDescriptors = GetCommonControlsProperties(controlProperties);

            PropertyDescriptorCollection modelProperties = TypeDescriptor.GetProperties(Model, attributes);
            // These descriptors report the model as their component type, which is how
            // MimicStateIndicator.SetValue routes edits back to the model.
            propertyDescriptors.AddRange(GetMimicProperties(modelProperties));
            propertyDescriptors.AddRange(GetMimicProperties(controlProperties));
            // BorderStyle is added by name, apart from the common and mimic sets.
            propertyDescriptors.Add(controlProperties["BorderStyle"]);

            return new PropertyDescriptorCollection(propertyDescriptors.ToArray());
        }
    }
}
