/*
 * Defines the monitoring section that belongs to a standard dual bearing-absolute processing
 * block. Its persistence definition lists no properties, rebuilds the section from a Guid and
 * chains to the base monitoring section's definition. The owning block reaches it through its
 * public Monitoring property and its Monitoring object definition. The parameterless constructor
 * lets callers create one to assign there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute
{
	/// <summary>
	/// GENERATED CODE
	/// </summary>
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
	public class Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection>(
			"Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection",
			new IPropertyDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection>[]{
			},
			id => new Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection()
		{
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies the arguments into a list and checks for the standard device type, so the
			// result is true only when that type is passed; no arguments give false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
