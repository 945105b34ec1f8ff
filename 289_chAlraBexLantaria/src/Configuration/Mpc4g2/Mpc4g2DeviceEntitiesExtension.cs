using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public static class Mpc4g2DeviceEntitiesExtension
	{
		public static Dictionary<Guid, TEntity> GetProtectionEntities<TEntity>(this IMpc4g2Device device) where TEntity : class, IDataEntity
		{
			return device.GetEntities<TEntity>().Where(e => e.Value.FindClosestParentOwnerOfType<IMpc4g2ProtectionConfigurationSection>() != null).ToDictionary(e => e.Key, e => e.Value);
		}

		public static Dictionary<Guid, TEntity> GetMonitoringEntities<TEntity>(this IMpc4g2Device device) where TEntity : class, IDataEntity
		{
			return device.GetEntities<TEntity>().Where(e => e.Value.FindClosestParentOwnerOfType<IMpc4g2MonitoringConfigurationSection>() != null).ToDictionary(e => e.Key, e => e.Value);
		}
	}
}
