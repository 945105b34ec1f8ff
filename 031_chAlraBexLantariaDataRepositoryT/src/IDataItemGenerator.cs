/*
 * Describes a source of data items for a data entity at a timestamp, with a package identifier, a
 * priority and a compatibility check; one overload also takes an optional speed and a value.
 */
using System;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IDataItemGenerator
	{
		PackageIdentifier PackageIdentifier { get; }

		int Priority { get; }

		bool IsCompatible(IDataEntity dataEntity);

		ILantariaDataItem GenerateDataItem(IDataEntity dataEntity, DateTime timestamp);

		ILantariaDataItem GenerateDataItem(IDataEntity dataEntity, DateTime timestamp, float? speed, object value);
	} 
}
