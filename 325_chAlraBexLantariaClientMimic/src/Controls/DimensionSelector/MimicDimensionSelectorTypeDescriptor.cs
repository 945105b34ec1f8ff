using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.DimensionSelector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// MimicDimensionSelectorTypeDescriptor
    /// </summary>
    public class MimicDimensionSelectorTypeDescriptor
        : BaseMimicTypeDescriptor
    {
        private readonly MimicDimensionSelector m_control;

        /// <summary>
        /// Initializes a new instance of the <see cref="MimicDimensionSelectorTypeDescriptor"/> class.
        /// </summary>
        public MimicDimensionSelectorTypeDescriptor(MimicDimensionSelector control)
            : base(control)
        {
            this.m_control = control;
        }

        /// <summary>
        /// Gets the Mimic dimension selector.
        /// </summary>
        public MimicDimensionSelector Control
        {
            get
            {
                return this.m_control;
            }
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection"/> that represents the properties for this component instance.
        /// </returns>
        public override PropertyDescriptorCollection GetProperties(
            Attribute[] attributes)
        {
            // Properties of the selector itself, filtered by the requested attributes.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this.m_control, attributes);

            List<PropertyDescriptor> filteredProperties = this.GetCommonControlsProperties(properties);
            filteredProperties.AddRange(this.GetMimicProperties(properties));
            // Added by name although the selector marks NavigationTargets as not browsable; when
            // the filter excludes it, the lookup yields null and nothing is added.
            PropertyDescriptor navigationTargets = properties["NavigationTargets"];
            if (navigationTargets != null)
            {
                filteredProperties.Add(navigationTargets);
            }

            // Limits the property grid to the collected descriptors.
            return new PropertyDescriptorCollection(filteredProperties.ToArray());
        }
    }
}
