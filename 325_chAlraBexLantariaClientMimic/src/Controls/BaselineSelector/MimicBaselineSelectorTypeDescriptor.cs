/*
 * Narrows what the property editor shows for a MimicBaselineSelector. It reads every property that
 * TypeDescriptor reports for the control, keeps the base class's common-control and mimic-property
 * selections, then adds DefaultValueType by name, because that property is listed in neither
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector
{
    public class MimicBaselineSelectorTypeDescriptor : BaseMimicTypeDescriptor
    {
        #region Properties

        private readonly MimicBaselineSelector m_control;
        public MimicBaselineSelector Control
        {
            get { return m_control; }
        }

        #endregion

        public MimicBaselineSelectorTypeDescriptor(MimicBaselineSelector control)
            : base(control)
        {
            m_control = control;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Reading from the control itself means the attribute filter passed by the caller
            // applies before any selection is made.
            PropertyDescriptorCollection baseProperties = TypeDescriptor.GetProperties(m_control, attributes);

            var properties = GetCommonControlsProperties(baseProperties);

            // Add mimic properties
            properties.AddRange(GetMimicProperties(baseProperties));
            // The indexer finds the property by name and returns null when the attribute filter
            // has removed it.
            properties.Add(baseProperties["DefaultValueType"]);

            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
