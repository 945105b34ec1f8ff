namespace ch.AlraBex.Lantaria.Units {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>Defines a group of units, compatible one with the other. As an example the forces are a valid group.</summary>
	[Serializable]
	public class UnitsGroupDefinition {
		private readonly Guid m_groupId;

		private readonly String m_systemName;

		private readonly List<UnitDefinition> m_units;

		private readonly List<PhysicalQuantityDefinition> m_quantities;

		private UnitDefinition m_referenceUnit;

		private PhysicalExpression m_composition;

		/// <summary>Uniquely identifies the group</summary>
		internal Guid Id { get { return m_groupId; } }

		/// <summary>Gets the system name that uniquely identifies the group</summary>
		internal String SystemName { get { return m_systemName; } }

		/// <summary>Gets the composition in terms of base units.</summary>
		internal PhysicalExpression Composition {
			get { return m_composition; }
			set { m_composition = value; }
		}

		/// <summary>Gets the units included in this group.</summary>
		public ReadOnlyCollection<UnitDefinition> Units { get { return m_units.AsReadOnly(); } }

		/// <summary>Gets the physical quantities included in this group.</summary>
		public ReadOnlyCollection<PhysicalQuantityDefinition> PhysicalQuantities { get { return m_quantities.AsReadOnly(); } }

		/// <summary>Gets the unit used as the reference unit. All other units are linearly computed from this one.</summary>
		public UnitDefinition ReferenceUnit {
			get { return m_referenceUnit; }
			internal set {
				// The reference unit may be set once only; a second assignment throws even if the
				// value is the same unit.
				if (m_referenceUnit == null) {
					m_referenceUnit = value;
				} else {
					throw new InvalidOperationException("Reference unit cannot be modify for the unit group"	+ m_systemName);
				}
			}
		}

		/// <summary>Creates a UnitsGroup deriving from the SI system</summary>
		/// <param name="groupId">The unique group identifier</param>
		/// <param name="systemName">The name of the group</param>
		internal UnitsGroupDefinition(String groupId, String systemName) : this(new Guid(groupId), systemName) {}

		/// <summary>Creates a UnitsGroup of an arbitrary system</summary>
		/// <param name="groupId">The unique group identifier</param>
		/// <param name="systemName">The name of the group</param>
		/// <param name="composition">
		/// An expression consisting of UnitDefinition divisible by other UnitDefinitions. This defines the unit composed of these
		/// that way.
		/// </param>
		internal UnitsGroupDefinition(String groupId, String systemName, String composition) : this(new Guid(groupId), systemName, composition) {}

		/// <summary>Creates a UnitsGroup deriving from the SI system</summary>
		/// <param name="groupId">The unique group identifier</param>
		/// <param name="systemName">The name of the group</param>
		internal UnitsGroupDefinition(Guid groupId, string systemName) : this(groupId, systemName, systemName) {}

		/// <summary>Creates a UnitsGroup of an arbitrary system</summary>
		/// <param name="groupId">The unique group identifier</param>
		/// <param name="systemName">The name of the group</param>
		/// <param name="composition">
		/// An expression consisting of UnitDefinition divisible by other UnitDefinitions. This defines the unit composed of these
		/// that way.
		/// </param>
		internal UnitsGroupDefinition(Guid groupId, String systemName, String composition) {
			m_groupId = groupId;
			m_systemName = systemName;
			m_units = new List<UnitDefinition>();
			m_quantities = new List<PhysicalQuantityDefinition>();
			// When the composition string equals the system name the group is a base group whose
			// composition is itself; otherwise the string is parsed into an expression of other
			// groups, which must already be resolvable at this point.
			m_composition =  composition == systemName ? new PhysicalExpression(this) : PhysicalExpression.Parse(Expression.Parse(composition));

			// Every constructed group registers itself globally, so MultiplyBy and DivideBy can
			// find it; creating a group twice with the same definition depends on how the manager
			// handles duplicates.
			UnitManager.AddUnitsGroup(this);
		}

		/// <summary>Multiplies this UnitsGroup with the UnitsGroup given</summary>
		/// <param name="factor">The other UnitsGroup</param>
		/// <returns>The proper UnitsGroup after multiplication &gt;</returns>
		/// <exception cref="KeyNotFoundException"></exception>
		public UnitsGroupDefinition MultiplyBy(UnitsGroupDefinition factor) {
			// The product composition is matched against every registered group by Equals; the
			// first match wins, so two groups with equal compositions make the result depend on
			// registration order.
			PhysicalExpression composition = m_composition.Multiply(factor.m_composition);
			foreach (UnitsGroupDefinition group in UnitManager.UnitsGroups) {
				if (group.m_composition.Equals(composition)) {
					return group;
				}
			}

			// Thrown when no registered group has the resulting composition, for example
			// multiplying two groups whose product was never defined.
			throw new KeyNotFoundException($"The operation on {SystemName} * {factor.SystemName} renders no known UnitGroup");
		}

		/// <summary>Tests whether the UnitsGroup can be safely multiplied with the given UnitsGroup</summary>
		/// <param name="factor">The factor to be multiplied with this UnitsGroup</param>
		/// <returns>
		/// <see langword="true"/> if this UnitsGroup can be multiplied with another for which there is a known UnitsGroup,
		/// <see langword="false"/> otherwise.
		/// </returns>
		public bool CanBeMultipliedBy(UnitsGroupDefinition factor) {
			// Same search as MultiplyBy but returns false instead of throwing, so callers can test
			// before multiplying.
			PhysicalExpression composition = m_composition.Multiply(factor.m_composition);
			foreach (UnitsGroupDefinition group in UnitManager.UnitsGroups) {
				if (group.m_composition.Equals(composition)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>Divides this UnitsGroup with the UnitsGroup given</summary>
		/// <param name="denominator">The UnitsGroup denominator</param>
		/// <returns>The proper UnitsGroup after division &gt;</returns>
		/// <exception cref="KeyNotFoundException"></exception>
		public UnitsGroupDefinition DivideBy(UnitsGroupDefinition denominator) {
			// The quotient composition is matched the same way as in MultiplyBy; the first
			// registered group with an equal composition is returned.
			PhysicalExpression composition = m_composition.Divide(denominator.m_composition);
			foreach (UnitsGroupDefinition group in UnitManager.UnitsGroups) {
				if (group.m_composition.Equals(composition)) {
					return group;
				}
			}

			// Thrown when no registered group has the resulting composition.
			throw new KeyNotFoundException($"The operation on {SystemName} / {denominator.SystemName} renders no known UnitGroup");
		}

		/// <summary>
		/// Adds a unit once; re-adding an identical definition only re-links it to this group,
		/// while a clash on Id or name with different ratio or offset throws.
		/// </summary>
		internal void AddUnit(UnitDefinition unit) {
			// A match on either Id or name counts as a collision, so a new unit reusing an
			// existing name under another Id is rejected.
			IEnumerable<UnitDefinition> units = m_units.Where(u => u.Id.Equals(unit.Id) || u.SystemName.Equals(unit.SystemName));
			if (units.Any()) {
				// One unit is already registered with the same GUID or name
				UnitDefinition existingUnit = units.First();
				// Identical means same Id, name, ratio and offset; only then is the duplicate
				// accepted without being added again.
				if (existingUnit.Id.Equals(unit.Id) && existingUnit.SystemName.Equals(unit.SystemName) && existingUnit.Ratio.Equals(unit.Ratio) && existingUnit.Offset.Equals(unit.Offset)) {
					// Found a UnitDefinition with exactly the same definition, so everything is OK
					unit.UnitsGroup = this;
				} else {
					throw new InvalidOperationException("Unit " + unit.SystemName
						+ " has already been added with a different definition to the UnitsGroup \"" + m_systemName
						+ "\" resulting in an available but incompatible UnitDefinition.");
				}
			} else {
				m_units.Add(unit);
				unit.UnitsGroup = this;
			}
		}

		/// <summary>
		/// Same rule as AddUnit: identical definitions are accepted once, a clash on Id or name
		/// with a different IsAbsolute flag throws.
		/// </summary>
		internal void AddPhysicalQuantity(PhysicalQuantityDefinition quantity) {
			IEnumerable<PhysicalQuantityDefinition> quantities = m_quantities.Where(q => q.Id.Equals(quantity.Id) || q.SystemName.Equals(quantity.SystemName));
			if (quantities.Any()) {
				// One quantity is already registered with the same GUID or name
				PhysicalQuantityDefinition existingUnit = quantities.First();
				// Identical means same Id, name and IsAbsolute flag.
				if (existingUnit.Id.Equals(quantity.Id) && existingUnit.SystemName.Equals(quantity.SystemName) && existingUnit.IsAbsolute.Equals(quantity.IsAbsolute)) {
					// Found a PhysicalQuantity with exactly the same definition, so everything is OK
					quantity.UnitsGroup = this;
				} else {
					throw new InvalidOperationException("Physical quantity " + quantity.SystemName
						+ " has already been added with a different definition to the UnitsGroup \"" + m_systemName
						+ "\" resulting in an available but incompatible PhysicalQuantityDefinition.");
				}
			} else {
				m_quantities.Add(quantity);
				quantity.UnitsGroup = this;
			}
		}
	}}
