/*
 * Wraps an existing PropertyDescriptor so the property appears under another display name and can
 * be read or written on a mimic component or on its model. Each value operation first resolves the
 * real target through GetRealTarget, then delegates to the wrapped descriptor. Type and read-only
 * metadata come straight from the wrapped descriptor.
 */
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors
{
    public class MimicPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor m_baseDescriptor;
        private readonly string m_displayName;

        public MimicPropertyDescriptor() : base("", null)
        {

        }

        /// <summary>
        /// Passing baseDescriptor to the base constructor copies its name and attributes, so only
        /// the display name differs.
        /// </summary>
        public MimicPropertyDescriptor(PropertyDescriptor baseDescriptor, string displayName) : base(baseDescriptor)
        {
            m_baseDescriptor = baseDescriptor;
            m_displayName = displayName;
        }

        public override Type ComponentType
        {
            get { return m_baseDescriptor.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return m_baseDescriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return m_baseDescriptor.PropertyType; }
        }

        public override string DisplayName
        {
            get
            {
                return m_displayName;
            }
        }

        public override bool CanResetValue(object component)
        {
            object realTarget = GetRealTarget(component);
            return m_baseDescriptor.CanResetValue(realTarget);
        }

        public override object GetValue(object component)
        {
            object realTarget = GetRealTarget(component);
            return m_baseDescriptor.GetValue(realTarget);
        }

        public override void ResetValue(object component)
        {
            object realTarget = GetRealTarget(component);
            m_baseDescriptor.ResetValue(realTarget);
        }

        public override void SetValue(object component, object value)
        {
            object realTarget = GetRealTarget(component);
            // Null always passes; otherwise the value's runtime type must be assignable to the
            // property type. For example, a string is accepted for an object property, but an
            // incompatible value makes the call do nothing.
            if (value == null || m_baseDescriptor.PropertyType.IsAssignableFrom(value.GetType()))
            {
                m_baseDescriptor.SetValue(realTarget, value);
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            object realTarget = GetRealTarget(component);
            return m_baseDescriptor.ShouldSerializeValue(realTarget);
        }

        /// <summary>
        /// Redirects to Model only when Model's exact runtime type equals the wrapped descriptor's
        /// ComponentType, so a subclass of it does not match. Any other mimic component, and any
        /// non-mimic object, is used as given.
        /// </summary>
        private object GetRealTarget(object component)
        {
            BaseMimicComponent mimicComponent = component as BaseMimicComponent;
            if (mimicComponent != null && mimicComponent.Model != null && mimicComponent.Model.GetType() == m_baseDescriptor.ComponentType)
            {
                return mimicComponent.Model;
            }
            if (mimicComponent != null)
            {
                return mimicComponent;
            }
            return component;
        }
    }
}
