using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    /// <summary>
    /// defines a <see cref="T:ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockDescriptor" /> for an OPC UA system.
    /// </summary>
    public class OpcUaProcessingBlockDescriptor : ProcessingBlockDescriptor
    {
        /// <summary>Initializes a new instance of the <see cref="OpcUaProcessingBlockDescriptor" /> class.</summary>
        public OpcUaProcessingBlockDescriptor (string             name,
                                               ProcessingBlockFamily family,
                                               Uri            elementImage,
                                               ConfigurationNodeType processingNodeType)
            : base(name, family, elementImage, processingNodeType)
        {
        }
    }
}
