using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsStaticDataEntity : IStaticDataEntity
	{
		new IEnumerable<IDmsScalarComponent> ScalarComponents { get; }

		IDmsScalarComponent AmplitudeScalarComponent { get; }

		IEnumerable<IBooleanEntity> BooleanEntities { get; }

		new DmsProcessingBlock ProcessingBlock { get; }

		PhysicalValue DefaultMinFullDisplayValue { get; }

		PhysicalValue DefaultMaxFullDisplayValue { get; }
	}
}
