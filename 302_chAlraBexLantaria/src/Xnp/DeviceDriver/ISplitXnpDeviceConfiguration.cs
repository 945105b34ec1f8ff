/*
 * Extends device configuration with a second output written for CymeDor, plus validation of that
 * XML into an error list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface ISplitXnpDeviceConfiguration : IXnpDeviceConfiguration
    {
        string WriteForCymeDor(IXnpDevice module, DateTime activationDateTime);

        bool ValidateCymeDorConfiguration(XDocument cymedorConfiguration, out IEnumerable<string> errorsList);
    }
}
