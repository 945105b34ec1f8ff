using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public partial class XmxTachoInputChannel
{
	private static readonly PhysicalValue MIN_INCLUSIVE_DEBOUNCE_TIME = new PhysicalValue(100f, SystemUnitsProvider.Units.Nanosecond);

	private static readonly PhysicalValue MAX_INCLUSIVE_DEBOUNCE_TIME = new PhysicalValue(6553500f, SystemUnitsProvider.Units.Nanosecond);

	[LocalizedDisplayName(typeof(DebounceFilter), "DebounceFilterEnabled")]
	public bool IsDebounceFilterEnabled
	{
		get => GetValue<bool>(nameof(IsDebounceFilterEnabled));
		set => SetValue(value, nameof(IsDebounceFilterEnabled));
	}

	[LocalizedDisplayName(typeof(DebounceFilter), nameof(ShaftCircumference))]
	public PhysicalValue ShaftCircumference
	{
		get => GetValue<PhysicalValue>(nameof(ShaftCircumference));
		set => SetValue(value, nameof(ShaftCircumference));
	}

	[LocalizedDisplayName(typeof(DebounceFilter), nameof(ShaftProjectionOrNotchLength))]
	public PhysicalValue ShaftProjectionOrNotchLength
	{
		get => GetValue<PhysicalValue>(nameof(ShaftProjectionOrNotchLength));
		set => SetValue(value, nameof(ShaftProjectionOrNotchLength));
	}

	[LocalizedDisplayName(typeof(DebounceFilter), nameof(FastestMeasurableSpeed))]
	public PhysicalValue FastestMeasurableSpeed
	{
		get => GetValue<PhysicalValue>(nameof(FastestMeasurableSpeed));
		set => SetValue(value, nameof(FastestMeasurableSpeed));
	}

	[DependsOnProperty(nameof(PulsesPerRevolution))]
	[DependsOnProperty(nameof(ShaftCircumference))]
	[DependsOnProperty(nameof(ShaftProjectionOrNotchLength))]
	[DependsOnProperty(nameof(FastestMeasurableSpeed))]
	[LocalizedDisplayName(typeof(DebounceFilter), nameof(DebounceTime))]
	public PhysicalValue DebounceTime => ShaftCircumference == null || ShaftProjectionOrNotchLength == null || FastestMeasurableSpeed == null ? null : Mpc4g2TachoInputChannel.ComputeDebounceTime(MIN_INCLUSIVE_DEBOUNCE_TIME, MAX_INCLUSIVE_DEBOUNCE_TIME, PulsesPerRevolution, ShaftCircumference, ShaftProjectionOrNotchLength, FastestMeasurableSpeed);
}
