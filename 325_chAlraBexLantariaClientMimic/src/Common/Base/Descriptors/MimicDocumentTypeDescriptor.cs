using System;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    /// <summary>
    /// Exposes only the user-marked properties of a MimicDocument, minus internal ones.
    /// </summary>
    public class MimicDocumentTypeDescriptor : BaseMimicTypeDescriptor
    {
        private readonly MimicDocument m_control;

        public MimicDocumentTypeDescriptor(MimicDocument control)
            : base(control)
        {
            m_control = control;
        }

        public MimicDocument Control => m_control;

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The caller's attribute filter is applied before the mimic attribute filter, so a
            // property must pass both.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(m_control, attributes);

            // step 1 gather properties that are marked with MimicUserProperty attribute
            // step 2 project those marked properties into a new PropertyDescriptor,
            //        this allows us to hide then what we really need to expose ... and thus
            //        hide the ResourceName property that is use only internally.
            var newProperties = GetMimicProperties(properties);

            // remove specific properties
            var propertyArray = newProperties
                .Where(pd=> pd.Name != "ResourceName" && pd.Name != "HasToBeDisposed")
                .ToArray();
            // Excluded by name even when marked for users, because they are internal bookkeeping.
            return new PropertyDescriptorCollection(propertyArray);
        }
    }
}
