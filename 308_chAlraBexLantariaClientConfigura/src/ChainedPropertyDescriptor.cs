using System;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	public class ChainedPropertyDescriptor : PropertyDescriptor
	{
		private readonly Type m_componentType;

		private readonly string[] m_path;

		private readonly PropertyDescriptor m_lastProperty;

		private readonly bool m_readOnly;

		public override Type ComponentType => m_componentType;

		public override bool IsReadOnly => m_readOnly || m_lastProperty == null || m_lastProperty.IsReadOnly;

		public override Type PropertyType => m_lastProperty?.PropertyType ?? typeof(object);

		public ChainedPropertyDescriptor(Type componentType, MultiEditPropertyDescriptor descriptor)
			: base(descriptor.Property, new Attribute[0])
		{
			m_componentType = componentType;
			m_path = descriptor.Property.Split('.');
			m_readOnly = descriptor.ReadOnly;
			Type type = componentType;
			PropertyDescriptor property = null;
			foreach (string name in m_path)
			{
				property = type == null ? null : TypeDescriptor.GetProperties(type)[name];
				type = property?.PropertyType;
			}
			m_lastProperty = property;
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override object GetValue(object component)
		{
			object value = component;
			foreach (string name in m_path)
			{
				if (value == null)
				{
					return null;
				}
				value = TypeDescriptor.GetProperties(value)[name]?.GetValue(value);
			}
			return value;
		}

		public override void ResetValue(object component)
		{
		}

		public override void SetValue(object component, object value)
		{
			object owner = component;
			foreach (string name in m_path.Take(m_path.Length - 1))
			{
				owner = owner == null ? null : TypeDescriptor.GetProperties(owner)[name]?.GetValue(owner);
			}
			if (owner == null)
			{
				throw new InvalidOperationException(Name);
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(owner)[m_path[m_path.Length - 1]];
			if (property == null)
			{
				throw new InvalidOperationException(Name);
			}
			property.SetValue(owner, value);
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
