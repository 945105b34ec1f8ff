/*
 * Chooses a default display name for a data entity based on its domain parameters. A static
 * registry is filled once with five naming factories, one for each domain parameter type.
 * GetFactory asks them in priority order whether they apply and returns the first that does. Each
 * factory's IsApplicable checks that the entity is an IDomainStaticDataEntity whose
 * DomainParameters is of that factory's parameter type. CreateDefaultName then casts to that same
 * type, so a name should only be requested from a factory that has reported itself applicable.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using FrequencyDomainCalculationMethod =
	ch.AlraBex.Lantaria.Common.Configuration.Measurements.FrequencyDomainCalculationMethod;

#endregion

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;

/// <summary>
/// Static class that provides factory method to find the 
/// right <see cref="INamingFactory"/> for a <see cref="IDataEntity"/>>
/// </summary>
public static class DataEntityNamingFactoryFactory
{
	/// <summary>
	/// Shared by every caller. The static constructor fills it before any member of the class runs,
	/// and RegisterFactory appends to it afterwards.
	/// </summary>
	private static readonly List<INamingFactory> _factories;

	static DataEntityNamingFactoryFactory()
	{
		_factories = new List<INamingFactory>();
		// Registration order only matters for ties. All five built-in factories report priority
		// 1024, and GetFactory keeps registration order among equal priorities.
		RegisterFactory(new FrequencyDomainFrequencyNamingFactory());
		RegisterFactory(new FrequencyDomainBandsNamingFactory());
		RegisterFactory(new FrequencyDomainHarmonicsNamingFactory());
		RegisterFactory(new TimeDomainNamingFactory());
		RegisterFactory(new DcDomainNamingFactory());
	}

	/// <summary>
	/// Method to register a <see cref="INamingFactory"/>
	/// </summary>
	/// <param name="namingFactory"><see cref="INamingFactory"/> to register</param>
	public static void RegisterFactory(INamingFactory namingFactory)
	{
		// A null entry would make every later GetFactory call fail when the sort reads
		// FactoryPriority, so it is rejected before it reaches the list.
		if (namingFactory == null)
		{
			throw new ArgumentNullException(nameof(namingFactory));
		}
		_factories.Add(namingFactory);
	}

	/// <summary>
	/// Provides access to get the <see cref="INamingFactory"/> for a <see cref="IDataEntity"/>
	/// </summary>
	public static INamingFactory GetFactory(IDataEntity domainStaticDataEntity)
	{
		// OrderByDescending is a stable sort, so a factory with a priority above 1024 is asked
		// first, and among equal priorities the earliest registered one wins. FirstOrDefault
		// returns null when no factory applies, for example for an entity that is not an
		// IDomainStaticDataEntity, so callers must handle null.
		return _factories.OrderByDescending(f => f.FactoryPriority).FirstOrDefault(f => f.IsApplicable(domainStaticDataEntity));
	}
}

/// <summary>
/// <see cref="INamingFactory"/> for <see cref="FrequencyDomainBandsParameters"/>
/// </summary>
public class FrequencyDomainBandsNamingFactory : INamingFactory
{
	/// <inheritdoc />
	public int FactoryPriority => 1024;

	/// <inheritdoc />
	public string CreateDefaultName(IDataEntity dataEntity)
	{
		var stringBuilder = new StringBuilder();
		// These are direct casts, so an entity of any other kind throws InvalidCastException. The
		// method relies on IsApplicable having returned true for the same entity.
		var parameters = (FrequencyDomainBandsParameters)((IDomainStaticDataEntity)dataEntity).DomainParameters;
		switch (parameters.CalculationMethod)
		{
			case FrequencyDomainCalculationMethod.Band:
				stringBuilder.Append(parameters.IsInverted
					? Localization.Packages.Common.Measurements.NotBand
					: Localization.Packages.Common.Measurements.Band);
				break;
			case FrequencyDomainCalculationMethod.HighestPeak:
				stringBuilder.Append(Localization.Packages.Common.Measurements.Highest);
				break;
			default:
				// Any calculation method other than Band or HighestPeak has no naming rule and
				// throws.
				throw new ArgumentOutOfRangeException();
		}

		stringBuilder.Append(" ");
		stringBuilder.Append(parameters.BandRange.MinimumValue);
		stringBuilder.Append("..");
		stringBuilder.Append(parameters.BandRange.MaximumValue);
		// Example: Band, not inverted, range 10 to 20 with unit symbol Hz gives the Band text
		// followed by " 10..20Hz " with a trailing space. With the Orders unit, the same range
		// ends in "10..20Ord" with no trailing space.
		stringBuilder.Append(parameters.BandRange.Unit == SystemUnitsProvider.Units.Orders
			? @"Ord"
			: parameters.BandRange.Unit.Symbol + " ");
		return stringBuilder.ToString();
	}

	/// <inheritdoc />
	public bool IsApplicable(IDataEntity dataEntity)
	{
		return dataEntity is IDomainStaticDataEntity entity && entity.DomainParameters is FrequencyDomainBandsParameters;
	}
}

/// <summary>
/// <see cref="INamingFactory"/> for <see cref="FrequencyDomainFrequencyParameters"/>
/// </summary>
public class FrequencyDomainFrequencyNamingFactory : INamingFactory
{
	/// <inheritdoc />
	public int FactoryPriority => 1024;

	/// <inheritdoc />
	public string CreateDefaultName(IDataEntity dataEntity)
	{
		var stringBuilder = new StringBuilder();
		var parameters = (FrequencyDomainFrequencyParameters)((IDomainStaticDataEntity)dataEntity).DomainParameters;
		// Example: an inverted frequency of 100 in Hz yields the NamingNot text, a space, then
		// "100Hz". A null unit symbol adds nothing after the value.
		if (parameters.IsInverted)
		{
			stringBuilder.Append($"{Localization.Packages.Common.Measurements.NamingNot} ");
		}

		stringBuilder.Append(parameters.Frequency.Value);
		stringBuilder.Append(parameters.Frequency.Unit == SystemUnitsProvider.Units.Orders
			? "Ord"
			: parameters.Frequency.Unit.Symbol ?? "");
		return stringBuilder.ToString();
	}

	/// <inheritdoc />
	public bool IsApplicable(IDataEntity dataEntity)
	{
		return dataEntity is IDomainStaticDataEntity entity && entity.DomainParameters is FrequencyDomainFrequencyParameters;
	}
}

/// <summary>
/// <see cref="INamingFactory"/> for <see cref="FrequencyDomainHarmonicsParameters"/>
/// </summary>
public class FrequencyDomainHarmonicsNamingFactory : INamingFactory
{
	/// <inheritdoc />
	public int FactoryPriority => 1024;

	/// <inheritdoc />
	public string CreateDefaultName(IDataEntity dataEntity)
	{
		var stringBuilder = new StringBuilder();
		var parameters = (FrequencyDomainHarmonicsParameters)((IDomainStaticDataEntity)dataEntity).DomainParameters;
		stringBuilder.Append(parameters.MainFrequency.Value);
		stringBuilder.Append(" (");
		// The bracketed value is the main frequency multiplied by the harmonic count. For example,
		// main frequency 50 Hz with 3 harmonics and side bands at 2 gives "50 (150Hz) SB2Hz", and
		// both unit suffixes come from the main frequency's unit.
		stringBuilder.Append(parameters.MainFrequency.Value * parameters.Harmonics);
		stringBuilder.Append(parameters.MainFrequency.Unit == SystemUnitsProvider.Units.Orders
			? "Ord"
			: parameters.MainFrequency.Unit.Symbol ?? "");
		stringBuilder.Append(") SB");
		stringBuilder.Append(parameters.SideBandsAt.Value);
		stringBuilder.Append(parameters.MainFrequency.Unit == SystemUnitsProvider.Units.Orders
			? "Ord"
			: parameters.MainFrequency.Unit.Symbol ?? "");
		return stringBuilder.ToString();
	}

	/// <inheritdoc />
	public bool IsApplicable(IDataEntity dataEntity)
	{
		return dataEntity is IDomainStaticDataEntity entity && entity.DomainParameters is FrequencyDomainHarmonicsParameters;
	}
}

/// <summary>
/// <see cref="INamingFactory"/> for <see cref="TimeDomainParameters"/>
/// </summary>
public class TimeDomainNamingFactory : INamingFactory
{
	/// <inheritdoc />
	public int FactoryPriority => 1024;

	/// <inheritdoc />
	public string CreateDefaultName(IDataEntity dataEntity)
	{
		// Every time-domain entity gets the same localized name, regardless of its parameters.
		return Localization.Packages.Common.Measurements.NamingOverall;
	}

	/// <inheritdoc />
	public bool IsApplicable(IDataEntity dataEntity)
	{
		return dataEntity is IDomainStaticDataEntity entity && entity.DomainParameters is TimeDomainParameters;
	}
}

/// <summary>
/// <see cref="INamingFactory"/> for <see cref="DcDomainParameters"/>
/// </summary>
public class DcDomainNamingFactory : INamingFactory
{
	/// <inheritdoc />
	public int FactoryPriority => 1024;

	/// <inheritdoc />
	public string CreateDefaultName(IDataEntity dataEntity)
	{
		// The name is the physical quantity's name, or an empty string when the parameters carry
		// no physical quantity.
		return ((DcDomainParameters)((IDomainStaticDataEntity)dataEntity).DomainParameters).PhysicalQuantity?.Name ?? "";
	}

	/// <inheritdoc />
	public bool IsApplicable(IDataEntity dataEntity)
	{
		return dataEntity is IDomainStaticDataEntity entity && entity.DomainParameters is DcDomainParameters;
	}
}
