/*
 * Immutable description of a hardware device: its configuration node type, display name, image URI
 * and system type, all set once by the constructor and only readable afterwards. No argument is
 * checked, so null values are stored as given.
 */
using System;
using System.IO.Ports;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister
{
    public class HardwareDeviceDescriptor
    {
        public ConfigurationNodeType ConfigurationNodeType { get; }

        public string Name { get; }

        public Uri Image { get; }

        public SystemType SystemType { get; }

        /// <summary>
        /// <see cref="HardwareDeviceDescriptor"/> constructor.
        /// </summary>
        public HardwareDeviceDescriptor(ConfigurationNodeType configurationNodeType, string name, Uri image, SystemType systemType)
        {
            ConfigurationNodeType = configurationNodeType;
            Name = name;
            Image = image;
            SystemType = systemType;
        }
    }
}
