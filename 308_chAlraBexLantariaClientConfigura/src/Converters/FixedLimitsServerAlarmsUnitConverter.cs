/*
 * Unit converter that finds the physical quantity behind the Limits property of fixed-limit server
 * alarms, either for a single wrapped node or for a multi-selection. Any other property name or
 * component type throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
	public class FixedLimitsServerAlarmsUnitConverter : UnitConverter
	{
		protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
		{
			PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;
			if (propertyDescriptor != null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(FixedLimitsServerAlarm)))
			{
				if (propertyDescriptor.Name.Equals("Limits"))
				{
					// A multi-selection yields a quantity only when all wrapped nodes share one
					// type and one data-entity quantity. The first node's quantity then stands for
					// all of them; otherwise null means there is no common unit.
					if (context.Instance is ICollection<MultiEditConfigurationNodeWrapper>)
					{
						ICollection<MultiEditConfigurationNodeWrapper> collection = (ICollection<MultiEditConfigurationNodeWrapper>)context.Instance;
						if (Helper.CollectionObjectsTypeIsSame(collection))
						{
							if (Helper.PhysicalQuantitiesAreSame(collection, "ConfigurationNode.DataEntity.PhysicalQuantity"))
							{
								return ((FixedLimitsServerAlarm)((ServerAlarm)collection.ElementAt(0).ConfigurationNode)).DataEntity.PhysicalQuantity;
							}
							return null;
						}
						return null;
					}
					// For a single selection, the result is null when the instance is not a
					// wrapper or its node is not a FixedLimitsServerAlarm.
					return (((context.Instance as MultiEditConfigurationNodeWrapper)?.ConfigurationNode as ServerAlarm) as FixedLimitsServerAlarm)?.DataEntity.PhysicalQuantity;
				}
				throw new NotSupportedException("Unsupported property: '" + propertyDescriptor.Name + "'");
			}
			throw new NotSupportedException("Unsupported property type: '" + propertyDescriptor?.GetType().Name + "'");
		}
	}
}
