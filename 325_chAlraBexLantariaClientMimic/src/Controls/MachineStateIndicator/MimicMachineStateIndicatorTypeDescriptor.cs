/*
 * Builds the property list that editors show for a machine state indicator, drawn from both the
 * control and its model. The model's descriptors carry the model as their component type, which is
 * how MimicMachineStateIndicator.SetValue decides to apply an edit to the model and not to the
 * control.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    public class MimicMachineStateIndicatorTypeDescriptor : BaseMimicTypeDescriptor
    {
        public MimicMachineStateIndicator Control { get; }
        public MimicMachineStateIndicatorModel Model { get; }

        public MimicMachineStateIndicatorTypeDescriptor(MimicMachineStateIndicator control,
                                                        MimicMachineStateIndicatorModel model)
            : base(control)
        {
            Control = control;
            Model = model;
        }

        /// <summary>
        /// The result keeps this order: common control properties, the model's mimic properties,
        /// the control's own mimic properties, and then BackgroundColor, which is looked up by
        /// name.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            //Retrieve the descriptors for both the control and its model
            var propertyDescriptors = TypeDescriptor.GetProperties(Control, attributes);
            var allProperties = GetCommonControlsProperties(propertyDescriptors);
            var modelPropertyDescriptors = TypeDescriptor.GetProperties(Model, attributes);
            allProperties.AddRange(GetMimicProperties(modelPropertyDescriptors));
            allProperties.AddRange(GetMimicProperties(propertyDescriptors));
            allProperties.Add(propertyDescriptors[@"BackgroundColor"]);

            return new PropertyDescriptorCollection(allProperties.ToArray());
        }
    }
}
