using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    /// <summary>
    /// Result of an import of IConfigurationNode to target destination
    /// </summary>
    public class ConfigurationImportResult
    {
        /// <summary>
        /// User feedback on the import result
        /// </summary>
        public String Message { get; }

        /// <summary>
        /// When an import operation has created a device, this is its reference
        /// </summary>
        public IDevice Device { get; }

        /// <summary>
        /// When an import operation has created a processing block, this is its reference
        /// </summary>
        public IPointProcessingBlock ProcessingBlock { get; }

        /// <summary>
        /// Create an instance providing a user message
        /// </summary>
        public ConfigurationImportResult(String message)
        {
            // With this constructor Device and ProcessingBlock stay null, so readers must test
            // them before use.
            Message = message;
        }

        /// <summary>
        /// Create an instance providing a user message and the created device instance
        /// </summary>
        public ConfigurationImportResult(String message, IDevice device) : this(message)
        {
            // Message is set by the chained constructor, which runs before this line.
            Device = device;
        }

        /// <summary>
        /// Create an instance providing a user message, the created device instance and the source
        /// processing on this device from which the config was imported
        /// </summary>
        public ConfigurationImportResult(String message, IDevice device, IPointProcessingBlock processingBlock) : this(message, device)
        {
            // Chains through the two-argument constructor, so all three properties are set. Any of
            // them may be null, since none is checked.
            ProcessingBlock = processingBlock;
        }
    }
}
