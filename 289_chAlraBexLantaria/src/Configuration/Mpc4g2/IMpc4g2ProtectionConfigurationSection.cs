using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2ProtectionConfigurationSection : IMpc4g2ConfigurationSection, IProtectionConfigurationSection
	{
		PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity);

		void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;

		void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity;

		IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities { get; }
	}
}
