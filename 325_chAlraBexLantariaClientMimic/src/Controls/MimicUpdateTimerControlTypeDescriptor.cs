/*
 * Builds the list of properties the designer shows for an update timer control. It merges the
 * control's own descriptors with those of its Model in a fixed order: common control properties
 * first, then the model's mimic properties, then the control's mimic properties, and finally
 * DisplayText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicUpdateTimerControlTypeDescriptor : BaseMimicTypeDescriptor
    {
        /// <summary>
        /// This is kept in addition to the base class's copy, because GetProperties needs the
        /// control's Model.
        /// </summary>
        private readonly MimicUpdateTimerControl m_updateTimeControl = null;

        public MimicUpdateTimerControlTypeDescriptor(MimicUpdateTimerControl control)
            : base(control)
        {
            m_updateTimeControl = control;
        }


        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The same attribute filter is applied to both the control and its model, so both
            // lists come from the same criteria.
            PropertyDescriptorCollection descriptorCollection = TypeDescriptor.GetProperties(m_updateTimeControl, attributes);
            List<PropertyDescriptor> mergedDescriptors = GetCommonControlsProperties(descriptorCollection);
            PropertyDescriptorCollection modelDescriptorCollection = TypeDescriptor.GetProperties(m_updateTimeControl.Model, attributes);
            mergedDescriptors.AddRange(GetMimicProperties(modelDescriptorCollection));
            mergedDescriptors.AddRange(GetMimicProperties(descriptorCollection));
            // This looks the property up by name, so DisplayText always comes last, whatever
            // position it had in the control's own list.
            mergedDescriptors.Add(descriptorCollection[PropertyNameKeys.DisplayText]);
            return new PropertyDescriptorCollection(mergedDescriptors.ToArray());
        }
    }
}
