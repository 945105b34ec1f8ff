/*
 * Holds process-wide registries keyed by Guid for units, units groups, physical quantities, angle
 * conventions and plot layout conventions, plus a list of preference sets. The static constructor
 * creates the collections and then calls SystemUnitsProvider.Initialize, once, on first use of the
 * class. Definitions register through the Add methods. For units, groups and quantities these
 * methods ignore an identical duplicate and throw on a conflicting one; for conventions they throw
 * on any duplicate. Lookups by Guid or SystemName throw KeyNotFoundException when nothing matches.
 * Only the preference-set list is guarded by the lock.
 */
namespace ch.AlraBex.Lantaria.Units;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// Provides access to Units of measurement and physical quantity.
/// </summary>
/// <remarks>
/// Contains sets of conversion between units of measurement.
/// Provides a set of settings that defines which unit to use for a physical quantity (pref sets).
/// </remarks>
public static class UnitManager
{
	#region Fields
	/// <summary>
	/// Keyed by Id; AddUnit also keeps SystemName unique among stored units.
	/// </summary>
	private static readonly Dictionary<Guid, UnitDefinition> _units;
	private static readonly Dictionary<Guid, UnitsGroupDefinition> _unitsGroups;
	private static readonly Dictionary<Guid, PhysicalQuantityDefinition> _quantities;
	private static readonly Dictionary<Guid, AngleConventionDefinition> _angleConventions;
	private static readonly Dictionary<Guid, PlotLayoutConventionDefinition> _plotLayoutConventions;
	private static readonly List<PhysicalQuantityPreferencesSet> _preferencesSets;
	/// <summary>
	/// Recursion is allowed because UpdateUserPreferenceSets calls AddPreferencesSet while already
	/// holding the write lock.
	/// </summary>
	private static readonly ReaderWriterLockSlim _preferenceSetLock;

	private static readonly Logger _logger = LoggerProvider.GetLogger("AlraBex.Common.UnitManager");
	#endregion

	#region Properties

	internal static IEnumerable<UnitsGroupDefinition> UnitsGroups
	{
		// Returns the live Values view, not a copy, so it reflects later registrations. Adding
		// while enumerating it throws.
		get { return _unitsGroups.Values; }
	}

	internal static IEnumerable<PhysicalQuantityDefinition> PhysicalQuantities
	{
		get { return _quantities.Values; }
	}

	internal static IEnumerable<AngleConventionDefinition> AngleConventions
	{
		get { return _angleConventions.Values; }
	}

	internal static AngleConventionDefinition ReferenceAngleConvention { get; set; }

	internal static IEnumerable<PlotLayoutConventionDefinition> PlotLayoutConventions
	{
		get { return _plotLayoutConventions.Values; }
	}

	internal static PlotLayoutConventionDefinition ReferencePlotLayoutConvention { get; set; }

	internal static IEnumerable<PhysicalQuantityPreferencesSet> PreferencesSets
	{
		get
		{
			_preferenceSetLock.EnterReadLock();
			try
			{
				// A snapshot is taken under the read lock, so callers can enumerate it after the
				// lock is released while sets are added or removed.
				return _preferencesSets.ToArray();
			}
			finally
			{
				_preferenceSetLock.ExitReadLock();
			}
		}
	}
	#endregion

	#region CTOR
	static UnitManager()
	{
		_preferenceSetLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		_units = new Dictionary<Guid, UnitDefinition>();
		_unitsGroups = new Dictionary<Guid, UnitsGroupDefinition>();
		_quantities = new Dictionary<Guid, PhysicalQuantityDefinition>();
		_angleConventions = new Dictionary<Guid, AngleConventionDefinition>();
		_plotLayoutConventions = new Dictionary<Guid, PlotLayoutConventionDefinition>();
		_preferencesSets = new List<PhysicalQuantityPreferencesSet>();

		// Called only after every collection exists. It does not run again after Clear.
		SystemUnitsProvider.Initialize();
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// SystemName comparison is ordinal and case-sensitive. A name that is already present throws,
	/// and the list stays unchanged.
	/// </summary>
	public static void AddPreferencesSet(PhysicalQuantityPreferencesSet set)
	{
		_preferenceSetLock.EnterWriteLock();
		try
		{
			if (_preferencesSets.Where(e => e.SystemName.Equals(set.SystemName)).Any())
			{
				throw new InvalidOperationException($"Cannot add preferences set  '{set.SystemName}', it already exists.");
			}

			_preferencesSets.Add(set);
		}
		finally
		{
			_preferenceSetLock.ExitWriteLock();
		}
	}

	/// <summary>
	/// The match is by SystemName, not by reference, so a different instance with the same name
	/// removes the stored one. Zero matches, or several, throw.
	/// </summary>
	public static void RemovePreferencesSet(PhysicalQuantityPreferencesSet set)
	{
		_preferenceSetLock.EnterWriteLock();
		try
		{
			IEnumerable<PhysicalQuantityPreferencesSet> preferencesSets = _preferencesSets.Where(e => e.SystemName.Equals(set.SystemName));

			// this set should be unique
			if (preferencesSets.Count() != 1)
			{
				throw new InvalidOperationException($"Cannot remove preferences set  '{set.SystemName}', it doesn't exits.");
			}

			// The filter is lazy and is evaluated again by First(). That evaluation finishes
			// before Remove changes the list.
			_preferencesSets.Remove(preferencesSets.First());
		}
		finally
		{
			_preferenceSetLock.ExitWriteLock();
		}
	}

	/// <summary>
	/// System-defined sets are kept and every other set is replaced. If a new set's name clashes
	/// with a kept set, AddPreferencesSet throws partway through. The removals and any sets already
	/// added stay in effect.
	/// </summary>
	public static void UpdateUserPreferenceSets(IEnumerable<PhysicalQuantityPreferencesSet> userPreferenceSets)
	{
		_preferenceSetLock.EnterWriteLock();
		try
		{
			// Remove all the old user preferences set
			_preferencesSets.RemoveAll(preferencesSet => !preferencesSet.IsSystemDefined);

			// add all thew new user preferences set
			userPreferenceSets.ForEach(AddPreferencesSet);
		}
		finally
		{
			_preferenceSetLock.ExitWriteLock();
		}
	}

	/// <summary>
	/// Deletes all the definition used by the UnitManager.
	/// </summary>
	public static void Clear()
	{
		// The definition dictionaries are cleared without the lock. Afterwards every lookup throws
		// until definitions are registered again, because the static constructor never re-runs.
		_unitsGroups.Clear();
		_units.Clear();
		_quantities.Clear();
		_angleConventions.Clear();
		_plotLayoutConventions.Clear();

		_preferenceSetLock.EnterWriteLock();
		try
		{
			_preferencesSets.Clear();
		}
		finally
		{
			_preferenceSetLock.ExitWriteLock();
		}
	}
	#endregion

	#region Internal Methods
	internal static UnitDefinition GetUnit(Guid unitId)
	{
		// The dictionary indexer throws KeyNotFoundException for an unregistered id.
		return _units[unitId];
	}

	internal static UnitDefinition GetUnit(string systemName)
	{
		return Get(_units.Values.Where(u => u.SystemName.Equals(systemName)));
	}

	internal static UnitsGroupDefinition GetUnitsGroup(Guid groupId)
	{
		return _unitsGroups[groupId];
	}

	internal static UnitsGroupDefinition GetUnitsGroup(string systemName)
	{
		return Get(_unitsGroups.Values.Where(g => g.SystemName.Equals(systemName)));
	}

	internal static PhysicalQuantityDefinition GetPhysicalQuantity(Guid quantityId)
	{
		return _quantities[quantityId];
	}

	internal static PhysicalQuantityDefinition GetPhysicalQuantity(string systemName)
	{
		return Get(_quantities.Values.Where(q => q.SystemName.Equals(systemName)));
	}

	/// <summary>
	/// The localized resource name of each quantity is looked up on every call. The method returns
	/// null when no name matches, and SingleOrDefault throws when more than one does.
	/// </summary>
	internal static PhysicalQuantityDefinition GetPhysicalQuantityFromName(string displayName, bool isCaseInsensitive)
	{
		return _quantities.Values.SingleOrDefault(q =>
		{
			StringComparison comparison = isCaseInsensitive ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture;

			return Resources.LantariaResourceHelper.GetString(new Resources.LantariaResourceIdentifier("PhysicalQuantity", q.Id, "Name")).Equals(displayName, comparison);
		});
	}

	internal static AngleConventionDefinition GetAngleConventions(Guid conventionId)
	{
		return _angleConventions[conventionId];
	}

	internal static AngleConventionDefinition GetAngleConventions(string systemName)
	{
		return Get(_angleConventions.Values.Where(c => c.SystemName.Equals(systemName)));
	}

	internal static PlotLayoutConventionDefinition GetPlotLayoutConventions(Guid conventionId)
	{
		return _plotLayoutConventions[conventionId];
	}

	internal static PlotLayoutConventionDefinition GetPlotLayoutConventions(string systemName)
	{
		return Get(_plotLayoutConventions.Values.Where(c => c.SystemName.Equals(systemName)));
	}

	/// <summary>
	/// When the name is not found, the miss is logged at debug level and the set named "AlraBex.SI"
	/// is used instead. That set is stored as the selected set in the settings, which are saved,
	/// all while the read lock is held. If that set is also missing, Get's KeyNotFoundException
	/// leaves this method.
	/// </summary>
	internal static PhysicalQuantityPreferencesSet GetPreferencesSet(string systemName)
	{
		_preferenceSetLock.EnterReadLock();
		try
		{
			try
			{
				return Get(_preferencesSets.Where(e => e.SystemName.Equals(systemName)));
			}
			catch (KeyNotFoundException exception)
			{
				_logger.Debug(exception, systemName);
			}

			// backup: the default preferences (AlraBex.SI)
			PhysicalQuantityPreferencesSet preferencesSet = Get(_preferencesSets.Where(e => e.SystemName.Equals("AlraBex.SI")));

			// save the selection
			Lantaria.Settings.LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet = preferencesSet;
			Lantaria.Settings.LantariaPhysicalQuantityPreferencesSettings.Instance.Save();

			return preferencesSet;
		}
		finally
		{
			_preferenceSetLock.ExitReadLock();
		}
	}
	#endregion

	#region Add Methods
	internal static void AddUnitsGroup(UnitsGroupDefinition unitsGroup)
	{
		// An existing group matches on either Id or SystemName. If it differs in Id, name or
		// Composition the call throws. Otherwise the existing instance stays registered and the
		// new one is not stored.
		IEnumerable<UnitsGroupDefinition> groupToTest = _unitsGroups.Values.Where(g => g.Id.Equals(unitsGroup.Id) || g.SystemName.Equals(unitsGroup.SystemName));
		if (groupToTest.Any())
		{
			// Test that this group is identical
			UnitsGroupDefinition sameGroup = groupToTest.First();
			if (!sameGroup.Id.Equals(unitsGroup.Id) || !sameGroup.SystemName.Equals(unitsGroup.SystemName) || !sameGroup.Composition.Equals(unitsGroup.Composition))
			{
				throw new InvalidOperationException("Units group '" + unitsGroup.SystemName + "' has already been defined with different settings.");
			}
		}
		else
		{
			_unitsGroups.Add(unitsGroup.Id, unitsGroup);
		}
	}

	internal static void AddUnit(UnitDefinition unit)
	{
		IEnumerable<UnitDefinition> groupToTest = _units.Values.Where(g => g.Id.Equals(unit.Id) || g.SystemName.Equals(unit.SystemName));
		if (groupToTest.Any())
		{
			// Test that this unit is identical
			UnitDefinition sameUnit = groupToTest.First();
			// Ratio and Offset are compared exactly with double.Equals, so 0.1 + 0.2 and 0.3 count
			// as different settings.
			if (!sameUnit.Id.Equals(unit.Id) || !sameUnit.SystemName.Equals(unit.SystemName) || !sameUnit.Ratio.Equals(unit.Ratio) || !sameUnit.Offset.Equals(unit.Offset))
			{
				throw new InvalidOperationException("Unit '" + unit.SystemName + "' has already been defined with different settings.");
			}
		}
		else
		{
			_units.Add(unit.Id, unit);
		}
	}

	internal static void AddPhysicalQuantity(PhysicalQuantityDefinition quantity)
	{
		IEnumerable<PhysicalQuantityDefinition> quantityToTest = _quantities.Values.Where(g => g.Id.Equals(quantity.Id) || g.SystemName.Equals(quantity.SystemName));
		if (quantityToTest.Any())
		{
			// Test that this quantity is identical
			PhysicalQuantityDefinition samequantity = quantityToTest.First();
			// Quantities conflict only in Id, SystemName or IsAbsolute; other differences go
			// unnoticed and the earlier instance is kept.
			if (!samequantity.Id.Equals(quantity.Id) || !samequantity.SystemName.Equals(quantity.SystemName) || !samequantity.IsAbsolute.Equals(quantity.IsAbsolute))
			{
				throw new InvalidOperationException("Physical quantity '" + quantity.SystemName + "' has already been defined with different settings.");
			}
		}
		else
		{
			_quantities.Add(quantity.Id, quantity);
		}
	}

	internal static void AddAngleConvention(AngleConventionDefinition convention)
	{
		// Unlike units, groups and quantities, any convention sharing an Id or SystemName throws,
		// even an identical one.
		if (_angleConventions.Values.Where(c => c.Id.Equals(convention.Id) || c.SystemName.Equals(convention.SystemName)).Any())
		{
			throw new InvalidOperationException("Angle convention '" + convention.SystemName + "' has already been defined");
		}
		else
		{
			_angleConventions.Add(convention.Id, convention);
		}
	}

	internal static void AddPlotLayoutConvention(PlotLayoutConventionDefinition convention)
	{
		if (_plotLayoutConventions.Values.Where(c => c.Id.Equals(convention.Id) || c.SystemName.Equals(convention.SystemName)).Any())
		{
			throw new InvalidOperationException($"Plot layout convention '{convention.SystemName}' has already been defined");
		}
		else
		{
			_plotLayoutConventions.Add(convention.Id, convention);
		}
	}
	#endregion

	#region Helper private method
	/// <summary>
	/// Converts the InvalidOperationException that First() throws on an empty sequence into
	/// KeyNotFoundException, which GetPreferencesSet catches for its fallback.
	/// </summary>
	private static T Get<T>(IEnumerable<T> enumerable)
	{
		try
		{
			return enumerable.First();
		}
		catch (InvalidOperationException)
		{
			throw new KeyNotFoundException("The unit identifier doesn't match any unit.");
		}
	}
	#endregion

}
