/*
 * Defines three driver component identifiers, each using the Driver provider, a localized resource
 * name and the main-component flag. Their GUIDs are parsed from strings fetched through
 * EncodedStrings when the class is first initialized.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Vm600.Properties;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Server.Driver.Vm600;

internal static class DriverComponents
{
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid(EncodedStrings.Get(23577)), ComponentIdentifierProvider.Driver, Properties.Resources.Component_Name, isMainComponent: true);

    public static readonly ComponentIdentifier Mpc4SilComponentId = new ComponentIdentifier(new Guid(EncodedStrings.Get(23708)), ComponentIdentifierProvider.Driver, Properties.Resources.Mpc4SilComponent_Name, isMainComponent: true);

    /// <summary>
    /// Vm600Driver returns this identifier as its ComponentId; the other two identifiers are not
    /// referenced in this driver.
    /// </summary>
    public static readonly ComponentIdentifier Vm600ComponentId = new ComponentIdentifier(new Guid(EncodedStrings.Get(23770)), ComponentIdentifierProvider.Driver, Properties.Resources.Vm600Component_Name, isMainComponent: true);
}
