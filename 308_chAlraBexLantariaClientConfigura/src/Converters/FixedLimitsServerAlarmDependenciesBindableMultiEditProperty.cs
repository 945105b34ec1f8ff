/*
 * Multi-edit property wrapper that pulses Limits as well after the view changes the Regions
 * property of a FixedLimitsServerAlarm, so bindings on both properties refresh together.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

public class FixedLimitsServerAlarmDependenciesBindableMultiEditProperty : BindableMultiEditProperty
{
	public FixedLimitsServerAlarmDependenciesBindableMultiEditProperty(LantariaConfiguratorPropertyDescriptor descriptor, IConfigurationNode configurationNode)
		: base(descriptor, configurationNode)
	{
	}

	protected override void OnValueChangedFromView()
	{
		// This is an exact type comparison, so subclasses of FixedLimitsServerAlarm do not trigger
		// the extra pulse.
		if (ConfigurationNode.GetType() == typeof(FixedLimitsServerAlarm) && base.Descriptor.Name == "Regions")
		{
			Binder.Pulse(ConfigurationNode, "Limits");
		}
	}
}
