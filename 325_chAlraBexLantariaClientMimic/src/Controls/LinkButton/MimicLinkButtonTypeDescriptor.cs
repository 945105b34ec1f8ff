using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.LinkButton
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// MimicLinkButtonTypeDescriptor
    /// </summary>
    public class MimicLinkButtonTypeDescriptor
        : BaseMimicTypeDescriptor
    {
        private readonly MimicLinkButton m_control;

        /// <summary>
        /// Initializes a new instance of the <see cref="MimicLinkButtonTypeDescriptor"/> class.
        /// </summary>
        public MimicLinkButtonTypeDescriptor(MimicLinkButton control)
            : base(control)
        {
            this.m_control = control;
        }

        /// <summary>
        /// Gets the Mimic link button.
        /// </summary>
        public MimicLinkButton Control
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
            // Start from the full property set of the button, filtered by the attributes the
            // property grid requests.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this.m_control, attributes);

            // Common control properties first, then those tagged as mimic user properties, so
            // Caption and CaptionBehavior appear.
            List<PropertyDescriptor> filteredProperties = this.GetCommonControlsProperties(properties);
            filteredProperties.AddRange(this.GetMimicProperties(properties));
            // NavigationTargets is added by name; if the attribute filter dropped it, the indexer
            // returns null and a null entry is added.
            filteredProperties.Add(properties["NavigationTargets"]);

            // Only the listed properties are exposed; anything not collected above stays hidden
            // from the grid.
            return new PropertyDescriptorCollection(filteredProperties.ToArray());
        }
    }
}
