/*
 * Marks a setting for a check reported at Information level, using resultMessageGuid as its
 * message key.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	public class FullDisplayRangeValidationAttribute : ValidationAttribute
	{
		public FullDisplayRangeValidationAttribute(string resultMessageGuid)
			: base(resultMessageGuid, ValidationResultLevel.Information)
		{
		}

		/// <summary>
		/// Each call builds a new Xmc.FullDisplayRangeValidator; no instance is cached or shared.
		/// </summary>
		public override Validator GetValidator()
		{
			return new Xmc.FullDisplayRangeValidator();
		}
	}
}
