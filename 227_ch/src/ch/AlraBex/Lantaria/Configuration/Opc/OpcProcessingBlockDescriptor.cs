/*
 * Describes an OPC processing block by name, family, element image and configuration node type,
 * passing every value unchanged to ProcessingBlockDescriptor and adding no members of its own.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Properties;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
    public class OpcProcessingBlockDescriptor : ProcessingBlockDescriptor
    {
        #region [Construction]

        public OpcProcessingBlockDescriptor(string name, ProcessingBlockFamily family, Uri elementImage, 
            ConfigurationNodeType processingNodeType) : base(name, family, elementImage, processingNodeType)
        {
        }

        #endregion
    }
}
