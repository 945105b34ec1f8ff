/*
 * Server driver for VM600 racks that manages only their Mpc4g2 SIL, Mpc4g2 standard and XMX
 * devices. GetManagedDevices collects those devices from every rack in the configuration.
 * CreateDeviceDrivers builds one device driver per device, giving each the shared alarm evaluator
 * factory and a connection configuration from XnpDeviceDriverHelper. The driver lists the
 * configuration manager as its only component dependency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Standard;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Server.Driver.Vm600;

public class Vm600Driver : ServerDriver<IDeviceDriver>
{
	private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

	protected override bool SupportPreLoggingRequest => true;

	public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid(EncodedStrings.Get(23673)));

	public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new ComponentIdentifier[1] { ComponentIdentifierProvider.ConfigurationManager };

	public override ComponentIdentifier ComponentId => DriverComponents.Vm600ComponentId;

	public override PackageIdentifier Package => GlobalProvider.PackageId;

	public override string Name { get; } = EncodedStrings.Get(23735);

	public Vm600Driver(IConfigurationManager configurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
		: base(configurationManager)
	{
		// A null factory fails here at construction instead of later, when device drivers are
		// created.
		_alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(EncodedStrings.Get(23805));
	}

	/// <summary>
	/// The list is ordered by type: all SIL drivers first, then standard drivers, then XMX drivers.
	/// Devices of any other type produce no driver.
	/// </summary>
	protected override IEnumerable<IDeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices)
	{
		List<IDeviceDriver> list = new List<IDeviceDriver>();
		foreach (Mpc4g2SilDevice item in devices.OfType<Mpc4g2SilDevice>())
		{
			list.Add(new Mpc4g2SilDeviceDriver(item, _alarmEvaluatorFactoryService, true, default(int?), default(int?), XnpDeviceDriverHelper.GetDriverConnectionConfiguration(item), false));
		}
		foreach (Mpc4g2StandardDevice item2 in devices.OfType<Mpc4g2StandardDevice>())
		{
			list.Add(new Mpc4g2StandardDeviceDriver(item2, _alarmEvaluatorFactoryService, true, default(int?), default(int?), XnpDeviceDriverHelper.GetDriverConnectionConfiguration(item2), false));
		}
		foreach (XmxDevice item3 in devices.OfType<XmxDevice>())
		{
			// Each XMX driver gets a fresh random pairing GUID, so every call creates new pairing
			// identifiers.
			list.Add(new XmxDeviceDriver(device: item3, alarmEvaluatorFactoryService: _alarmEvaluatorFactoryService, useMinimumUpdateRate: true, applicationName: null, driverConnectionConfiguration: XnpDeviceDriverHelper.GetDriverConnectionConfiguration(item3), pairingIdentifier: new Guid?(Guid.NewGuid())));
		}
		return list;
	}

	protected override IEnumerable<IDevice> GetManagedDevices(LantariaConfiguration configuration)
	{
		// ToList flattens the rack devices once before filtering. The filter keeps exactly the
		// three types CreateDeviceDrivers handles, so adding a device type means changing both
		// methods together.
		return from d in configuration.HardwareDevices.OfType<Vm600Rack>().SelectMany((Vm600Rack rack) => rack.Devices).ToList()
			where d is Mpc4g2SilDevice || d is Mpc4g2StandardDevice || d is XmxDevice
			select d;
	}
}
