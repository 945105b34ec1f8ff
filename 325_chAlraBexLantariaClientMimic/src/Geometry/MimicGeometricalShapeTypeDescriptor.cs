/*
 * Builds the property list that property grids see for a MimicGeometricalShape. It joins the
 * result of GetCommonControlsProperties with GetMimicProperties, both taken from the component's
 * reflected properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
    public class MimicGeometricalShapeTypeDescriptor : BaseMimicTypeDescriptor
    {
        public MimicGeometricalShapeTypeDescriptor(MimicGeometricalShape control)
            : base(control)
        {
            m_control = control;
        }

        /// <summary>
        /// The caller's attribute filter is applied to the reflected set first. Common control
        /// properties come first and mimic properties follow them in the returned collection.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var originalProperties = TypeDescriptor.GetProperties(m_control, attributes);
            var allProperties = GetCommonControlsProperties(originalProperties);
            allProperties.AddRange(GetMimicProperties(originalProperties));
            return new PropertyDescriptorCollection(allProperties.ToArray());
        }

        #region *** Fields ***

        private readonly MimicGeometricalShape m_control;

        #endregion
    }
}
