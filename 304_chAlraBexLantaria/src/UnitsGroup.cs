using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	public class UnitsGroup : IEquatable<UnitsGroup>
	{
		public const string GLOBAL_RESOURCES_KEY = "UnitsGroup";

		private Guid m_groupId;

		public virtual Guid Id
		{
			get => m_groupId;
			private set => m_groupId = value;
		}

		public string SystemName => UnitManager.GetUnitsGroup(m_groupId).SystemName;

		public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_groupId, GlobalResourcesKeys.NAME));

		public ReadOnlyCollection<Unit> Units => new List<Unit>(UnitManager.GetUnitsGroup(m_groupId).Units.Select(u => new Unit(u.Id))).AsReadOnly();

		public ReadOnlyCollection<PhysicalQuantity> PhysicalQuantities => new List<PhysicalQuantity>(UnitManager.GetUnitsGroup(m_groupId).PhysicalQuantities.Select(q => new PhysicalQuantity(q.Id))).AsReadOnly();

		public Unit ReferenceUnit => new Unit(UnitManager.GetUnitsGroup(m_groupId).ReferenceUnit.Id);

		internal UnitsGroup(Guid groupId)
		{
			m_groupId = groupId;
		}

		public static UnitsGroup Get(Guid groupId)
		{
			return new UnitsGroup(UnitManager.GetUnitsGroup(groupId).Id);
		}

		public static UnitsGroup Get(string systemName)
		{
			if (string.IsNullOrEmpty(systemName))
			{
				return null;
			}

			return new UnitsGroup(UnitManager.GetUnitsGroup(systemName).Id);
		}

		public UnitsGroup MultiplyBy(UnitsGroup factor)
		{
			if (factor == null)
			{
				throw new ArgumentNullException(nameof(factor));
			}

			return new UnitsGroup(UnitManager.GetUnitsGroup(m_groupId).MultiplyBy(UnitManager.GetUnitsGroup(factor.m_groupId)).Id);
		}

		public bool CanBeMultipliedBy(UnitsGroup factor)
		{
			if (factor == null)
			{
				throw new ArgumentNullException(nameof(factor));
			}

			return UnitManager.GetUnitsGroup(m_groupId).CanBeMultipliedBy(UnitManager.GetUnitsGroup(factor.m_groupId));
		}

		public UnitsGroup DivideBy(UnitsGroup denominator)
		{
			if (denominator == null)
			{
				throw new ArgumentNullException(nameof(denominator));
			}

			return new UnitsGroup(UnitManager.GetUnitsGroup(m_groupId).DivideBy(UnitManager.GetUnitsGroup(denominator.m_groupId)).Id);
		}

		public UnitsGroup GetIntegratedUnitGroup(UnitsGroup integrationUnitsGroup, int integrationCount)
		{
			if (integrationCount < 0)
			{
				return GetDerivedUnitGroup(integrationUnitsGroup, -integrationCount);
			}

			UnitsGroupDefinition group = UnitManager.GetUnitsGroup(m_groupId);
			UnitsGroupDefinition integrationGroup = UnitManager.GetUnitsGroup(integrationUnitsGroup.m_groupId);
			for (int i = 0; i < integrationCount; i++)
			{
				if (!group.CanBeMultipliedBy(integrationGroup))
				{
					return null;
				}

				group = group.MultiplyBy(integrationGroup);
			}

			return new UnitsGroup(group.Id);
		}

		public UnitsGroup GetDerivedUnitGroup(UnitsGroup derivationUnitsGroup, int derivationCount)
		{
			if (derivationCount < 0)
			{
				return GetIntegratedUnitGroup(derivationUnitsGroup, -derivationCount);
			}

			UnitsGroupDefinition group = UnitManager.GetUnitsGroup(m_groupId);
			UnitsGroupDefinition derivationGroup = UnitManager.GetUnitsGroup(derivationUnitsGroup.m_groupId);
			for (int i = 0; i < derivationCount; i++)
			{
				try
				{
					group = group.DivideBy(derivationGroup);
				}
				catch (KeyNotFoundException)
				{
					return null;
				}
			}

			return new UnitsGroup(group.Id);
		}

		public bool Equals(UnitsGroup other)
		{
			return other is not null && m_groupId.Equals(other.m_groupId);
		}

		public override bool Equals(object obj)
		{
			return obj is UnitsGroup group && Equals(group);
		}

		public override int GetHashCode()
		{
			return m_groupId.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}

		public static bool operator ==(UnitsGroup a, UnitsGroup b)
		{
			return ReferenceEquals(a, b) || a is not null && a.Equals(b);
		}

		public static bool operator !=(UnitsGroup a, UnitsGroup b)
		{
			return !(a == b);
		}
	}
}
