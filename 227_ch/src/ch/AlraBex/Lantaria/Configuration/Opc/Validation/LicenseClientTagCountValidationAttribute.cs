using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Opc.Licensing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lantaria.Opc.Localization.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Opc.Validation
{
    public class LicenseClientTagCountValidationAttribute : ValidationAttribute
    {
        #region [Properties]

        #endregion

        #region [Construction]

        public LicenseClientTagCountValidationAttribute(string resultMessageGuid) : base(resultMessageGuid)
        {
            // Reports too many tags only as a warning, so the configuration can still be saved.
            Level = ValidationResultLevel.Warning;
        }

        #endregion

        #region [Methods]
        public override Validator GetValidator()
        {
            return new LicenseClientTagCountValidator();
        }


        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // Supplies the licensed maximum so the message can show it.
            object[] results = new object[]
            {
                LicenseClientTagCountValidator.GetAllowedClientTagCount()
            };

            return results;
        }

        #endregion

   }

    internal class LicenseClientTagCountValidator : Validator
    {
        /// <summary>
        /// Checks if the whole number of enabled client tags contained in the configuration is not superior than the count authorized by the license
        /// </summary>
        /// <param name="configurationNode"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // The validated property must hold OpcDataEntity items; anything else throws
            // NotSupportedException.
            var enumValue = property.GetValue(configurationNode, null) as IEnumerable<OpcDataEntity>;
           
            if (enumValue != null)
            {
                var enumValueCount = enumValue.Count(c => (c.ActivationState & ActivationState.Active) == ActivationState.Active );
                // If this property has no enabled entities, the check passes even when the whole
                // configuration is over the limit.
                if(enumValueCount == 0)
                {
                    // Nothing to check here
                    return true;
                }

                // Parse all the configurationNode to count the number of OpcDataEntities that are enabled
                // The check is done for each OpcProcessingBlock (referring to an OPC server) validated, and then the same cannot be said if disabling the OpcProcessingBlock (cause some need more tags than others)
                var configNodes = new List<IConfigurationNode>();
                // Counts enabled entities in the whole configuration from the root, not only in
                // this property. For example, 60 tags in one block and 50 in another fail a
                // 100-tag licence on both blocks.
                FindNodesInScope(GetScope(configurationNode, nameof(IConfigurationNode.Root)), typeof(OpcDataEntity), configNodes, true);
                var whole_tag_count = configNodes.Cast<OpcDataEntity>().Count(c => (c.ActivationState & ActivationState.Active) == ActivationState.Active);

                // Retreive the count of client tags authorized
                int maximum_tag_count = GetAllowedClientTagCount();

                // Return True if there is not too many client tags in the configuration
                return whole_tag_count <= maximum_tag_count;
            }

            throw new NotSupportedException(global::Lantaria.Opc.Localization.Resources.OpcValidationResultMessageProvider.ExceptionValidatorNotOnClientTag);            
        }


        public static int GetAllowedClientTagCount()
        {
            // Get the Opc license.
            bool canGetInfo = LicenseManager.TryGetInformation<int>(OpcProductInfoParser.Instance, 1, out int maxTags);
            if (!canGetInfo)
            {
                // Without readable licence information the limit is 0, so any enabled tag fails
                // validation.
                maxTags = 0;
            }

            return maxTags;
        }
    }
}
