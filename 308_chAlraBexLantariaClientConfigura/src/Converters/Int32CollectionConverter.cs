using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
	public abstract class Int32CollectionConverter : Int32Converter
	{
		protected abstract List<int> GetInt32Values(PropertyDescriptor descriptor);

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(GetInt32Values(context.PropertyDescriptor));
		}
	}
}
