/*
 * Keeps an ordered list of port-info factories and builds the display object for a port with the
 * first factory that accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

internal static class PortInfoFactory
{
    private static readonly List<PortInfoFactoryBase> _factories;

    static PortInfoFactory()
    {
        _factories = new List<PortInfoFactoryBase>();
        // Order settles overlaps: the first applicable factory wins, and factories added later
        // through RegisterFactory are checked only after these three.
        RegisterFactory(new ModbusPortInfoFactory());
        RegisterFactory(new ProfibusPortInfoFactory());
        RegisterFactory(new ProfinetPortInfoFactory());
    }

    public static void RegisterFactory(PortInfoFactoryBase factory)
    {
        _factories.Add(factory);
    }

    public static PortInfoBase CreatePortInfo(DmsXmsiPort port)
    {
        // Returns null when no factory applies. With only the built-in factories, a null port
        // matches none and so also yields null.
        return _factories.FirstOrDefault(factory => factory.IsApplicable(port))?.CreatePortInfo(port);
    }
}
