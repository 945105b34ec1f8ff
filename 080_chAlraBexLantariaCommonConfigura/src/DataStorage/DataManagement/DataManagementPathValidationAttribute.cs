/*
 * Validates that a value is a string naming a valid folder, using the same check as the
 * data-management node.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    public class DataManagementPathValidationAttribute : ValidationAttribute
    {
        public override bool RequiresValidationContext { get; } = true;

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null and any non-string value fail with the type-mismatch message; a string that
            // fails the folder check gets the localized invalid-location text instead.
            if (!(value is string valuestring))
            {
                return new ValidationResult($"Type mismatch. Value has to be of strings type.Used {typeof(string)}.");
            }
            if (!DataManagement.IsValidFolderPath(valuestring))
            {
                return new ValidationResult(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement.InvalidLocation);
            }
            return ValidationResult.Success;
        }
    }
}
