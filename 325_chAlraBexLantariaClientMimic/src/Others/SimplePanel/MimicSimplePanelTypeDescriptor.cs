/*
 * Chooses which properties of a simple panel the designer's property grid shows. GetProperties
 * reads the control's own properties and keeps the common control ones and the mimic user ones
 * through base helpers. It then appends BackgroundColor, and the grid receives them in that order.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.SimplePanel
{
    public class MimicSimplePanelTypeDescriptor : BaseMimicTypeDescriptor
    {
        private readonly MimicSimplePanelControl m_control;

        public MimicSimplePanelTypeDescriptor(MimicSimplePanelControl control) : base(control)
        {
            m_control = control;
        }

        #region ICustomTypeDescriptor Members

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {

            var c = TypeDescriptor.GetProperties(m_control, attributes);
            var list = GetCommonControlsProperties(c);
            list.AddRange(GetMimicProperties(c));
            // Looked up by name; if the attribute filter has removed it, the indexer gives null
            // and null is added.
            list.Add(c["BackgroundColor"]);
            return new PropertyDescriptorCollection(list.ToArray());
        }

        #endregion
    }
}
