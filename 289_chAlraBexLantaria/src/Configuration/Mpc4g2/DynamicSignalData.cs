/*
 * Declares two small stand-alone contracts with no base interfaces. Each pairs a scalar component,
 * its physical quantity and a preferred rectifier, one for orientation data and one for phase
 * data.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{

	public interface IMpc4g2OrientationExtractedDataOwnerDataEntity
	{
		Mpc4g2ScalarComponent OrientationScalarComponent { get; }

		PhysicalQuantity OrientationPhysicalQuantity { get; }

		Rectifier OrientationPreferredRectifier { get; }
	}

	public interface IMpc4g2PhaseExtractedDataOwnerDataEntity
	{
		Mpc4g2ScalarComponent PhaseScalarComponent { get; }

		PhysicalQuantity PhasePhysicalQuantity { get; }

		Rectifier PhasePreferredRectifier { get; }
	}
}
