/*
 * Chooses the table layout properties shown in the designer's property grid. It takes the common
 * control properties and the mimic user properties from base helpers, then GroupLabel and
 * BackgroundColor, in that order.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.TableLayout
{
    public class MimicTableLayoutTypeDescriptor : BaseMimicTypeDescriptor
    {
        private readonly MimicTableLayoutControl m_control;

        public MimicTableLayoutTypeDescriptor(MimicTableLayoutControl control) : base(control)
        {
            m_control = control;
        }

        #region ICustomTypeDescriptor Members

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {

            var c = TypeDescriptor.GetProperties(m_control, attributes);
            var list = GetCommonControlsProperties(c);
            list.AddRange(GetMimicProperties(c));
            // Added by name after the helper lists, whereas the simple panel descriptor adds only
            // BackgroundColor; a name removed by the attribute filter yields null.
            list.Add(c["GroupLabel"]);
            list.Add(c["BackgroundColor"]);
            return new PropertyDescriptorCollection(list.ToArray());
        }

        #endregion
    }
}
