/*
 * Checks that an OPC processing block's synchronous update rate is not below a minimum that the
 * attribute receives as text. The attribute only carries that text and a result message id, and
 * each GetValidator call passes the text into a new UpdateRateValidator, which parses it again on
 * every IsValid call.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Opc.Validation
{
    public class UpdateRateValidationAttribute : ValidationAttribute
    {
        #region Fields & Properties

        /// <summary>
        /// Gets the minimum value allowed
        /// </summary>
        private readonly string _minimumUpdateRate;

        #endregion

        #region [Construction]

        public UpdateRateValidationAttribute(string resultMessageGuid, string minimumUpdateRate) : base(resultMessageGuid)
        {
            _minimumUpdateRate = minimumUpdateRate;
        }

        #endregion

        #region [Methods]

        public override Validator GetValidator()
        {
            return new UpdateRateValidator(_minimumUpdateRate);
        }

        #endregion
    }

    public class UpdateRateValidator : Validator
    {
        #region Fields & Properties

        private readonly string _minimumUpdateRate;

        #endregion

        #region [Methods]

        public UpdateRateValidator(string minimumUpdateRate)
        {
            _minimumUpdateRate = minimumUpdateRate;
        }

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // Nodes other than OpcProcessingBlock always pass; for a block, a minimum that
            // TimeSpan.TryParse rejects fails the check.
            if (configurationNode is OpcProcessingBlock opcProcessingBlock)
            {
                if (!TimeSpan.TryParse(_minimumUpdateRate, out var minimumUpdateRate))
                    return false;

                // For example, a minimum of "00:00:01" parses to one second, so a block updating
                // every 500 ms fails while one updating every second passes.
                if (opcProcessingBlock.SynchronousUpdateRate < minimumUpdateRate)
                    return false;
            }
            return true;
        }

        #endregion
    }
}
