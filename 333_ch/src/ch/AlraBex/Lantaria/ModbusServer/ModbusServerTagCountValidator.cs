/*
 * Validation logic that limits how many DataMapping entries a configuration property may hold,
 * using the server tag count granted by the license.
 */
using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	internal class ModbusServerTagCountValidator : Validator
	{
		public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
		{
			var propertyValue = property.GetValue(configurationNode, null);
			// Only property values whose runtime type passes MatchTypes against
			// IEnumerable<DataMapping> are counted. Any other type throws NotSupportedException.
			if (MatchTypes(propertyValue.GetType(), typeof(
				System.Collections.Generic.IEnumerable<DataMapping>)))
			{
				int modbusServerTagNumber = ((System.Collections.Generic.IEnumerable<DataMapping>)(propertyValue)).Count();
				int allowedTagCount = GetAllowedServerTagCount();
				return modbusServerTagNumber <= allowedTagCount;
			}
			throw new NotSupportedException("Only allowed on enumerables of DataMapping");
		}

		public static int GetAllowedServerTagCount()
		{
			int count;
			// When the license gives no value for the server tag count, the limit becomes 0, so
			// any non-empty mapping list fails validation.
			if (!LicenseManager.TryGetInformation(ModbusProductInfoParser.Instance, (int)ModbusProductInfoParser.ModbusProperty.ServerTagsNumber, out count))
			{
				count = 0;
			}
			return count;
		}
	}
}
