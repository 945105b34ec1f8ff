using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	public class LantariaConfiguratorPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyDescriptor m_innerPropertyDescriptor;

		private readonly MultiEditPropertyDescriptor m_customDescriptor;

		public PropertyDescriptor InnerPropertyDescriptor => m_innerPropertyDescriptor;

		public override Type ComponentType => m_innerPropertyDescriptor.ComponentType;

		public override bool IsReadOnly => m_customDescriptor.ReadOnly || m_innerPropertyDescriptor.IsReadOnly;

		public override Type PropertyType => m_innerPropertyDescriptor.PropertyType;

		public override string DisplayName => m_customDescriptor.HasDisplayName ? m_customDescriptor.DisplayName : m_innerPropertyDescriptor.DisplayName;

		public bool HasDocumentGridAdapter => m_customDescriptor.CustomDocumentGridAdapterType != null;

		public LantariaConfiguratorPropertyDescriptor(PropertyDescriptor innerPropertyDescriptor, MultiEditPropertyDescriptor customDescriptor)
			: base(customDescriptor.Property, innerPropertyDescriptor.Attributes.Cast<Attribute>().ToArray())
		{
			m_innerPropertyDescriptor = innerPropertyDescriptor;
			m_customDescriptor = customDescriptor;
		}

		public DocumentGridAdapter CreateDocumentGridAdapter(IBindable bindableControl)
		{
			if (!HasDocumentGridAdapter)
			{
				throw new InvalidOperationException();
			}
			return (DocumentGridAdapter)Activator.CreateInstance(m_customDescriptor.CustomDocumentGridAdapterType, bindableControl);
		}

		public BindableMultiEditProperty CreateBindableMultiEditProperty(IConfigurationNode configurationNode)
		{
			if (m_customDescriptor.CustomBindableMultiEditPropertyType == null)
			{
				return new BindableMultiEditProperty(this, configurationNode);
			}
			return (BindableMultiEditProperty)Activator.CreateInstance(m_customDescriptor.CustomBindableMultiEditPropertyType, this, configurationNode);
		}

		public Attribute[] GetPropertyGridEditorAttribute()
		{
			if (m_customDescriptor.CustomPropertyGridEditorType == null)
			{
				return new Attribute[0];
			}
			return new Attribute[1]
			{
				new EditorAttribute(m_customDescriptor.CustomPropertyGridEditorType, typeof(UITypeEditor))
			};
		}

		public override bool CanResetValue(object component)
		{
			return m_innerPropertyDescriptor.CanResetValue(component);
		}

		public override object GetValue(object component)
		{
			return m_innerPropertyDescriptor.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			m_innerPropertyDescriptor.ResetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			m_innerPropertyDescriptor.SetValue(component, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return m_innerPropertyDescriptor.ShouldSerializeValue(component);
		}
	}
}
