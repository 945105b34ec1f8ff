/*
 * Wraps an existing PropertyDescriptor, passing value access, component type, property type and
 * read-only state straight through to it. Display name and description are replaced by strings
 * looked up in a ResourceManager, under keys built from a type name and the property name. Each
 * string is resolved on first read and cached afterwards.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Text;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    internal class LantariaPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _base;
        private readonly ResourceManager _resourceManager;
        private readonly string _declaringTypeName;

        private string _displayName;
        private string _description;

        public override string DisplayName
        {
            get
            {
                if (_displayName == null)
                {
                    // With component type Pump, property Speed and no distinct declaring type, the
                    // key is Pump_Speed. If that resource is missing, the name shows as
                    // Speed_ResourceNotFound.
                    _displayName = GetResourceString((String.IsNullOrEmpty(_declaringTypeName) ? _base.ComponentType.Name : _declaringTypeName) + "_" + _base.Name, _base.Name + "_ResourceNotFound");
                }
                return _displayName;
            }
        }

        public override string Description
        {
            get
            {
                if (_description == null)
                {
                    // The key pattern is Type_Property_Description. A missing entry yields an
                    // empty string, which is still cached because only null triggers another
                    // lookup.
                    _description = GetResourceString(
                        String.Format("{0}_{1}_Description", (String.IsNullOrEmpty(_declaringTypeName) ? _base.ComponentType.Name : _declaringTypeName), _base.Name),
                        string.Empty
                    );
                }
                return _description;
            }
        }

        public override Type ComponentType { get { return _base.ComponentType; } }

        public override bool IsReadOnly { get { return _base.IsReadOnly; } }

        public override Type PropertyType { get { return _base.PropertyType; } }

        public LantariaPropertyDescriptor(PropertyDescriptor baseProperty, ResourceManager resourceManager, Type declaringType)
            : base(baseProperty)
        {
            _base = baseProperty;
            _resourceManager = resourceManager;
            // The declaring type name is kept only when it differs from the component type, and
            // otherwise keys use the component type name.
            if (declaringType != null && declaringType != baseProperty.ComponentType)
            {
                _declaringTypeName = declaringType.Name;
            }
        }

        public LantariaPropertyDescriptor(PropertyDescriptor baseProperty, ResourceManager resourceManager) : this(baseProperty, resourceManager, null) { }

        public override bool CanResetValue(object component) { return _base.CanResetValue(component); }

        public override object GetValue(object component) { return _base.GetValue(component); }

        public override void ResetValue(object component) { _base.ResetValue(component); }

        public override void SetValue(object component, object value) { _base.SetValue(component, value); }

        public override bool ShouldSerializeValue(object component) { return _base.ShouldSerializeValue(component); }

        private string GetResourceString(string resourceKey, string defaultString)
        {
            try
            {
                // A null from GetString falls back to the default, and so does a missing resource
                // manifest. Other exceptions propagate to the caller.
                return _resourceManager.GetString(resourceKey) ?? defaultString;
            }
            catch (MissingManifestResourceException)
            {
                return defaultString;
            }
        }
    }
}
