/*
 * Contract for one port kind: IsApplicable tests a port, and CreatePortInfo is meant to be called
 * only for ports it accepted.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

internal abstract class PortInfoFactoryBase
{
	public abstract bool IsApplicable(DmsXmsiPort port);

	public abstract PortInfoBase CreatePortInfo(DmsXmsiPort port);
}
