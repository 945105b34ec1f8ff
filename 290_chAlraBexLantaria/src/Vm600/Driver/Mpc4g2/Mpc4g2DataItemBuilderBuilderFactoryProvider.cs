/*
 * Keeps a static list of data-item builder factories, seeded with four in the static constructor
 * and extendable through RegisterFactory. For a given data entity, TryGetFactory returns the
 * factory with the highest Priority among those whose IsApplicable accepts the entity.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemFactories;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuildersFactory;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

internal static class Mpc4g2DataItemBuilderBuilderFactoryProvider
{
	private static readonly List<IMpc4g2DataItemBuilderFactory> _factories;
		
	static Mpc4g2DataItemBuilderBuilderFactoryProvider()
	{
		_factories = new ();
		RegisterFactory(new Mpc4g2ScalarDataItemBuilderBuilderFactory());
		RegisterFactory(new Mpc4g2FrequencyLineDataItemBuilderBuilderFactory());
		RegisterFactory(new Mpc4g2PhasorDataItemBuilderBuilderFactory());
		RegisterFactory(new Mpc4g2VectorDataItemBuilderFactory());
	}

	/// <summary>
	/// Appends without checking for duplicates, so registering the same factory twice leaves it in
	/// the list twice.
	/// </summary>
	public static void RegisterFactory(IMpc4g2DataItemBuilderFactory builderFactory)
	{
		_factories.Add(builderFactory);
	}

	public static bool TryGetFactory(IMpc4g2DataEntity dataEntity, out IMpc4g2DataItemBuilderFactory builderFactory)
	{
		// The list is re-sorted on each call. OrderByDescending is stable, so among applicable
		// factories with equal Priority the one registered first wins. For example, with
		// applicable priorities 1 and 5, the factory with 5 is returned.
		builderFactory = 
			_factories
			.OrderByDescending(f => f.Priority)
			.FirstOrDefault(f => f.IsApplicable(dataEntity));
        
		// When no factory applies, the out value is null and the method returns false.
		return builderFactory is not null;
	}
}
