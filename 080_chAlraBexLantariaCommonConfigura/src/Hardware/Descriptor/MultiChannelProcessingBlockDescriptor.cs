namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    /// <summary>
    /// Defines a multi-channel processing block descriptor.
    /// </summary>
    public class MultiChannelProcessingBlockDescriptor : ProcessingBlockDescriptor
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiChannelProcessingBlockDescriptor"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="family">The family.</param>
        /// <param name="elementImage">The element image.</param>
        /// <param name="processingNodeType">Type of the processing block node.</param>
        public MultiChannelProcessingBlockDescriptor(string name, ProcessingBlockFamily family, System.Uri elementImage, ConfigurationNodeType processingNodeType)
            : base(name, family, elementImage, processingNodeType) { }
        #endregion
    }
}
