/*
 * Holds the ids of this package's validation messages and, in its static constructor, registers
 * the message resources under the validation namespace name.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
    /// <summary>
    /// Static holder of result message IDs for validation results.
    /// </summary>
    internal static class ValidationResultMessageProvider {

        /// <summary>
        /// Some ids are Guid fields and others are string constants; callers pass each of them in
        /// the form it is declared.
        /// </summary>
        public static readonly Guid StaticDataEntityInvalidInput = new Guid("4D735D3C-5FDC-4F37-9CD5-A6AF0ED050EE");
        public const String StaticDataEntityInvalidVariableName = "374AC0C2-F645-46a1-A902-65CC6B900BD8";
        public const String StaticDataEntityDuplicatedVariableName = "E1B9C5CC-E8CA-40da-BA0B-663A7C868733";
        public const String StaticDataEntityLenghtVariableName = "EABD33CB-F8E0-45db-9389-97062DE84FD9";
        public const String StaticDataEntityInvalidMathExpression = "11DE2E9B-BF3A-43b4-9923-9BC1E797F3BF";

        public const String DataEntitiesNotSynchronized = "7F6A0211-F53E-4602-B7FD-25B5B99EB9B2";

        public static readonly Guid StaticDataEntityDuplicatedName = new Guid("F25527F0-C2D7-4fea-9CC7-02516B4C75F7");

        public static readonly Guid ProcessingBlockDuplicatedName = new Guid("274633AD-35A9-41ce-B473-07B297414BFB");

        /// <summary>
        /// Runs once before the first use of any static field; Register exists only to trigger it.
        /// </summary>
        static ValidationResultMessageProvider() {
            var provider = new ResourceManager(typeof(ValidationResultMessageProvider));
            LantariaResourceHelper.RegisterResourceProvider(ValidationResultLevelProvider.Provider_NamespaceName, provider);
        }

        /// <summary>
        /// An empty body; calling it makes sure the static constructor has registered the
        /// resources.
        /// </summary>
        public static void Register() {
        }
    }
}
