using System;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    /// <summary>
    /// Represents the discriptor of a hardware template
    /// </summary>
    public abstract class ProcessingBlockDescriptor : IElementDescriptor
    {
        /// <summary>
        /// Gets the hardware template name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the image associated to the hardware template
        /// </summary>
        public Uri Image { get; }
        
        /// <summary>
        /// Gets the family associated to the hardware template
        /// </summary>
        public ProcessingBlockFamily Family { get; }
        
        /// <summary>
        /// Gets the configuration node type of the processing blocks using the descriptor
        /// </summary>
        public ConfigurationNodeType ProcessingBlockNodeType { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingBlockDescriptor"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="family"> The family.</param>
        /// <param name="elementImage">The element image.</param>
        /// <param name="processingBlockNodeType">Type of the processing block node.</param>
        protected ProcessingBlockDescriptor(string name, ProcessingBlockFamily family, Uri elementImage, ConfigurationNodeType processingBlockNodeType)
        {
            // The values are stored without any checks, so a null name, family, image or node type
            // is kept as passed.
            Family = family;
            Name = name;
            Image = elementImage;
            ProcessingBlockNodeType = processingBlockNodeType;
        }
    }
}
