using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.ModbusServer {
	/// <summary>
	/// <see cref="ValidationAttribute"/> used to validate the count of server tags against the license
	/// </summary>
    /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidationAttributeGenerator</generatorType>
	internal class LicenseServerTagCountValidationAttribute : ValidationAttribute {
		/// <summary>Initializes a new instance of the <see cref="LicenseServerTagCountValidationAttribute"/> class.</summary>
		/// <param name="resultMessageGuid">ResultMessageGuid</param>
		/// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidationAttributeGenerator.Constructor</generatorType>
		public LicenseServerTagCountValidationAttribute(String resultMessageGuid)
			: base(resultMessageGuid) {
			// Exceeding the licensed count is reported as a warning, not an error.
			Level = ValidationResultLevel.Warning;
		}

		/// <summary>Gets the validator</summary>
		/// <returns>The validator</returns>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidationAttributeGenerator.GetValidator</generatorType>
		public override Validator GetValidator() {
			return new LicenseServerTagCountValidator();
		}

		/// <inheritdoc/>
		protected override IEnumerable<Object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property) {
			// The allowed count is read again when the message is built and passed as its
			// argument.
			return new Object[] {LicenseServerTagCountValidator.GetAllowedServerTagCount()};
		}
	}

	/// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.CustomValidatorGenerator</generatorType>
	internal class LicenseServerTagCountValidator : Validator {
		#region Implementation of Validator
		/// <inheritdoc/>
		public override Boolean IsValid(IConfigurationNode configurationNode, PropertyInfo property) {
			// The property is read by reflection and must be a DataMapping collection. Any other
			// type throws.
			var propertyValue = property.GetValue(configurationNode, null);
			if (MatchTypes(propertyValue.GetType(), typeof(IEnumerable<DataMapping>))) {
				var count = (propertyValue as IEnumerable<DataMapping>).Count();
				var allowedTagCount = GetAllowedServerTagCount();
				// Reaching the limit exactly is allowed. For example, a limit of 50 accepts 50
				// mappings and warns at 51.
				return count <= allowedTagCount;
			}

			throw new NotSupportedException("Unvalid property type");
		}
		#endregion

		/// <summary>Gets the allowed server tag count.</summary>
		/// <returns>The allowed server tag count. 0 is returned, if no license has been loaded yet.</returns>
		public static Int32 GetAllowedServerTagCount() {
			Int32 allowedTagCount;
			// Without a license or a tag count entry the limit is 0, so an empty list still passes
			// but any mapping warns.
			if(!LicenseManager.TryGetInformation(ModbusProductInfoParser.Instance, (int)ModbusProductInfoParser.ModbusProperty.ServerTagsNumber, out allowedTagCount)) {
				allowedTagCount = 0;
			}

			return allowedTagCount;
		}
	}
}
