/*
 * Turns a configuration property's value into its units group, so that the inherited comparison
 * compares units groups and not raw values.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
	public class UnitsGroupComparisonWithValidator : ComparisonWithValidator
	{
		public UnitsGroupComparisonWithValidator(String otherProperty, LogicalOperation logicalOperator)
			: base(otherProperty, logicalOperator)
		{
		}

		/// <summary>
		/// Reads the property from the node by reflection, with no index arguments. A null value
		/// yields null, and a units group is returned as is. Any type not handled here throws
		/// NotSupportedException.
		/// </summary>
		protected override Object GetValue(IConfigurationNode configurationNode, PropertyInfo property)
		{
			var value = property.GetValue(configurationNode, null);
			if (value == null)
			{
				return null;
			}

			if (value is UnitsGroup)
			{
				return value;
			}

			if (value is PhysicalQuantity)
			{
				return ((PhysicalQuantity)value).UnitsGroup;
			}

			if (value is PhysicalValue)
			{
				return ((PhysicalValue)value).Unit.UnitsGroup;
			}

			// A data entity is read through its alarms-owner view; if it has no physical quantity,
			// the result is null.
			if (value is DataEntities.IDataEntity)
			{
				var owner = (DataEntities.IAlarmsOwner)value;
				var physicalQuantity = owner.PhysicalQuantity;
				if (physicalQuantity != null)
				{
					return physicalQuantity.UnitsGroup;
				}
				return null;
			}

			throw new NotSupportedException();
		}
	}
}
