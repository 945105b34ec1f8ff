using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Represents a group of unit of the same type: pressure, speed, temperature...
    /// </summary>
    [Serializable]
    public partial class PhysicalQuantity : IEquatable<PhysicalQuantity>
    {
        #region Fields

        /// <summary>
        /// The quantity type identifier.
        /// </summary>
        private Guid m_quantityId;

        #endregion

        #region Properties

        PhysicalQuantity Self => this;

        /// <summary>
        /// Gets the identifier of the physical quantity.
        /// </summary>
        /// <value>The identifier.</value>
        public virtual Guid Id
        {
	        // Only the Guid is held. The other properties query UnitManager on each read, so
	        // changes made by SetPreferences show in existing instances.
	        get => m_quantityId;

	        private set => m_quantityId = value;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public virtual string SystemName
        {
            get => UnitManager.GetPhysicalQuantity(m_quantityId).SystemName;

            private set => m_quantityId = UnitManager.GetPhysicalQuantity(value).Id;
        }

        /// <summary>
        /// Gets a value indicating whether this quantity is an absolute or relative value.
        /// </summary>
        /// <value>A bool.</value>
        public bool IsAbsolute => UnitManager.GetPhysicalQuantity(m_quantityId).IsAbsolute;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(PhysicalQuantityDefinition.RESOURCE_KEY, m_quantityId,
	        GlobalResourcesKeys.NAME));

        /// <summary>
        /// Gets the units associated with that group.
        /// </summary>
        /// <value>The units.</value>
        public ReadOnlyCollection<Unit> Units => new List<Unit>(UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.Units.Select(u => new Unit(u.Id))).
            AsReadOnly();

        /// <summary>
        /// Gets the reference unit of this group.
        /// </summary>
        /// <value>An <see cref="Unit"/>.</value>
        public Unit ReferenceUnit => new Unit(UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.ReferenceUnit.Id);

        /// <summary>
        /// Gets the units of measure group.
        /// </summary>
        /// <value>The group of units containing the quantity.</value>
        public UnitsGroup UnitsGroup => new UnitsGroup(UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.Id);

        /// <summary>
        /// Gets a value indicating whether this instance is preferred.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is preferred; otherwise, <c>false</c>.
        /// </value>
        public bool IsPreferred => UnitManager.GetPhysicalQuantity(m_quantityId).IsPreferred;

        /// <summary>
        /// Gets the default unit.
        /// </summary>
        /// <value>The default unit.</value>
        public Unit DefaultUnit => new Unit(UnitManager.GetPhysicalQuantity(m_quantityId).DefaultUnit.Id);

        /// <summary>
        /// Gets the preferred units.
        /// </summary>
        /// <value>The preferred units.</value>
        public ReadOnlyCollection<Unit> PreferredUnits => new List<Unit>(UnitManager.GetPhysicalQuantity(m_quantityId).PreferredUnits.Select(u => new Unit(u.Id))).
            AsReadOnly();

        /// <summary>
        /// Gets an enumeration of all physical quantities
        /// </summary>
        /// <value>The physical quantities used in the program.</value>
        public static IEnumerable<PhysicalQuantity> AllPhysicalQuantities => new List<PhysicalQuantity>(UnitManager.PhysicalQuantities.Select(q => new PhysicalQuantity(q.Id)));

        /// <summary>
        /// Gets an enumeration of all preferred physical quantities
        /// </summary>
        /// <value>The physical quantities used in the program.</value>
        public static IEnumerable<PhysicalQuantity> PreferredPhysicalQuantities => new List<PhysicalQuantity>(
            UnitManager.PhysicalQuantities.Where(q => q.IsPreferred).Select(q => new PhysicalQuantity (q.Id)));

        #endregion

        #region Constructor

        // DO NOT CALL, mean for internal use ONLY when this API is extendsed for the batch generator
        internal PhysicalQuantity(Guid quantityId)
        {
            // The Id is not looked up here, so an unknown Id only fails when a property is read;
            // Get(Guid) resolves it first.
            m_quantityId = quantityId;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Gets the physical quantity from id.
        /// </summary>
        /// <param name="quantityId">A quantity Guid</param>
        /// <returns>A <see cref="PhysicalQuantity"/>.</returns>
        public static PhysicalQuantity Get(Guid quantityId)
        {
	        // Unlike the internal constructor, this looks the Id up in UnitManager before wrapping
	        // it.
	        return new PhysicalQuantity(UnitManager.GetPhysicalQuantity(quantityId).Id);
        }

        /// <summary>
        /// Gets the physical quantity from name.
        /// </summary>
        /// <param name="name">Name of the quantity.</param>
        /// <returns>A <see cref="PhysicalQuantity"/>.</returns>
        public static PhysicalQuantity Get(string name)
        {
            // A null or empty name gives null rather than a lookup.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            return new PhysicalQuantity(UnitManager.GetPhysicalQuantity(name).Id);
        }

        public static bool TryGetPhysicalQuantityFromName(string displayName, out PhysicalQuantity physicalQuantity)
        {
            // A null or empty name, or one UnitManager does not find, yields false with a null
            // quantity.
            if (!string.IsNullOrEmpty(displayName))
            {
                var pqDef = UnitManager.GetPhysicalQuantityFromName(displayName, true);

                if (pqDef != null)
                {
                    physicalQuantity = new PhysicalQuantity(pqDef.Id);
                    return true;
                }
            }

            physicalQuantity = null;
            return false;

        }

        /// <summary>
        /// Sets the unit preferences.
        /// </summary>
        /// <param name="preferences">The unit preferences to set.</param>
        public static void SetPreferences(params PhysicalQuantityPreferences[] preferences)
        {
            // The cast selects the IEnumerable overload; without it the params call would resolve
            // back to this method.
            SetPreferences((IEnumerable<PhysicalQuantityPreferences>)preferences);
        }

        /// <summary>
        /// Sets the unit preferences.
        /// </summary>
        /// <param name="preferences">The unit preferences to set.</param>
        public static void SetPreferences(IEnumerable<PhysicalQuantityPreferences> preferences)
        {
	        if (preferences == null)
	        {
		        return;
	        }

	        foreach (var enPreferences in preferences)
	        {
		        // Changes the shared definitions in UnitManager, so the effect is global and
		        // visible to every instance of the quantity. When a quantity appears twice, the
		        // later entry wins.
		        var quantityDefinition = UnitManager.GetPhysicalQuantity(enPreferences.Quantity.Id);
		        quantityDefinition.IsPreferred = enPreferences.IsPreferred;
		        quantityDefinition.DefaultUnit = UnitManager.GetUnit(enPreferences.DefaultUnit.Id);
		        // Cleared before refilling so that the preferred units end up exactly as given,
		        // not merged with the old ones.
		        quantityDefinition.PreferredUnits.Clear();
		        quantityDefinition.PreferredUnits.AddRange(enPreferences.PreferredUnits.Select(u => UnitManager.GetUnit(u.Id)));
	        }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Multiplies this quantity by another quantity.
        /// </summary>
        /// <param name="factor">The other factor we want to multiply with this quantity.</param>
        /// <returns>The quantities resulting from this multiplication.</returns>
        /// <exception cref="ArgumentNullException">If the factor is null.</exception>
        public PhysicalQuantity[] MultiplyBy(PhysicalQuantity factor)
        {
            if (factor == null)
            {
                throw new ArgumentNullException(nameof(factor));
            }

            // The work is done on units groups, and the resulting group may map to several
            // quantities, hence the array.
            return UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.MultiplyBy(UnitManager.GetPhysicalQuantity(factor.m_quantityId).UnitsGroup).PhysicalQuantities.Select(
                                        q => new PhysicalQuantity(q.Id)).ToArray();
        }

        /// <summary>
        /// Determines whether this quantity can be multiplied by another quantity.
        /// </summary>
        /// <param name="factor">The other factor that we might multiply with this quantity.</param>
        /// <returns><c>true</c> if both can be multiplied; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">If the factor is null.</exception>
        public bool CanBeMultipliedBy(PhysicalQuantity factor)
        {
            if (factor == null)
            {
                throw new ArgumentNullException(nameof(factor));
            }

            return UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.CanBeMultipliedBy(UnitManager.GetPhysicalQuantity(factor.m_quantityId).UnitsGroup);
        }

        /// <summary>
        /// Divides this and the specified quantity.
        /// </summary>
        /// <param name="denominator">The denominating quantity.</param>
        /// <returns>The quantities resulting from this division.</returns>
        /// <exception cref="ArgumentNullException">If the denominator is null.</exception>
        public PhysicalQuantity[] DivideBy(PhysicalQuantity denominator)
        {
            if (denominator == null)
            {
                throw new ArgumentNullException(nameof(denominator));
            }

            return UnitManager.GetPhysicalQuantity(m_quantityId).UnitsGroup.DivideBy(UnitManager.GetPhysicalQuantity(denominator.m_quantityId).UnitsGroup).PhysicalQuantities.Select(
                                        q => new PhysicalQuantity(q.Id)).ToArray();
        }

        /// <summary>
        /// Gets a unit group that represents the specified physical quantity integrated the specified number of times integrationCount.
        /// </summary>
        /// <param name="integrationUnitsGroup">The group of the physical quantity to use for integration on this physical quantity group.</param>
        /// <param name="integrationCount">How many times the this should be integrated versus the specified integration group.</param>
        /// <returns>A quantity group that corresponds to this quantity axis integrated on the specified group.</returns>
        public UnitsGroup GetIntegratedUnitGroup(UnitsGroup integrationUnitsGroup, int integrationCount)
        {
            return UnitsGroup.GetIntegratedUnitGroup(integrationUnitsGroup, integrationCount);
        }

        /// <summary>
        /// Gets a unit group that represents the specified physical quantity integrated on time the specified number of times.
        /// </summary>
        /// <param name="integrationCount">How many times the this should be integrated versus on time.</param>
        /// <returns>A quantity group that corresponds to this quantity axis integrated on time.</returns>
        public UnitsGroup GetTimeIntegratedUnitGroup(int integrationCount)
        {
            return GetIntegratedUnitGroup(
                SystemUnitsProvider.UnitsGroups.Time, integrationCount);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param><filterpriority>2</filterpriority>
        public bool Equals(PhysicalQuantity other)
        {
            // Equality and hash are based on the Id only, consistent with each other.
            return other != null && m_quantityId.Equals(other.m_quantityId);
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return obj is PhysicalQuantity quantity && Equals(quantity);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return m_quantityId.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// ReferenceEquals covers two nulls, and the null guard keeps a null left operand from
        /// calling Equals.
        /// </summary>
        public static bool operator ==(PhysicalQuantity a, PhysicalQuantity b)
        {
            return ReferenceEquals(a, b) || a is not null && a.Equals(b);
        }

        public static bool operator !=(PhysicalQuantity a, PhysicalQuantity b)
        {
            return (!(a == b));
        }
        #endregion
    }
}
