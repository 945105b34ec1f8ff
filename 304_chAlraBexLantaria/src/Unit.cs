using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	[ProtoContract]
	public class Unit : IEquatable<Unit>
	{
		public const string GLOBAL_RESOURCES_KEY = "Unit";

		public const string SYMBOL_RESOURCE_KEY = "Symbol";

		[ProtoMember(1)]
		private Guid m_unitId;

		public virtual Guid Id
		{
			get => m_unitId;
			private set => m_unitId = value;
		}

		public string SystemName => UnitManager.GetUnit(m_unitId).SystemName;

		public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_unitId, GlobalResourcesKeys.NAME));

		public string Symbol => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_unitId, SYMBOL_RESOURCE_KEY));

		public UnitsGroup UnitsGroup => new UnitsGroup(UnitManager.GetUnit(m_unitId).UnitsGroup.Id);

		public Unit ReferenceUnit => new Unit(UnitManager.GetUnit(m_unitId).ReferenceUnit.Id);

		public bool CanConvertForCalculation => UnitManager.GetUnit(m_unitId).CanConvertForCalculation;

		private Unit()
		{
		}

		internal Unit(Guid unitId)
		{
			m_unitId = unitId;
		}

		public static Unit Get(Guid unitId)
		{
			return new Unit(UnitManager.GetUnit(unitId).Id);
		}

		public static Unit Get(string systemName)
		{
			if (string.IsNullOrEmpty(systemName))
			{
				return null;
			}

			return new Unit(UnitManager.GetUnit(systemName).Id);
		}

		public static bool TryGetUnitFromSymbol(string symbol, PhysicalQuantity physicalQuantity, out Unit unit)
		{
			unit = GetCandidates(physicalQuantity).FirstOrDefault(u => string.Equals(UnicodeExtension.Normalize(u.Symbol), symbol, StringComparison.InvariantCultureIgnoreCase));
			return unit != null;
		}

		public static bool TryGetUnitFromName(string name, PhysicalQuantity physicalQuantity, out Unit unit)
		{
			unit = GetCandidates(physicalQuantity).FirstOrDefault(u => string.Equals(UnicodeExtension.Normalize(u.Name), name, StringComparison.InvariantCultureIgnoreCase));
			return unit != null;
		}

		private static IEnumerable<Unit> GetCandidates(PhysicalQuantity physicalQuantity)
		{
			if (physicalQuantity != null)
			{
				return physicalQuantity.Units;
			}

			return UnitManager.UnitsGroups.SelectMany(g => g.Units).Select(u => new Unit(u.Id));
		}

		public float ConvertToReference()
		{
			return ConvertToReference(1f);
		}

		public float ConvertToReference(float value)
		{
			return UnitManager.GetUnit(m_unitId).ConvertToReference(value, true);
		}

		public float ConvertToReference(float value, bool isAbsolute)
		{
			return UnitManager.GetUnit(m_unitId).ConvertToReference(value, isAbsolute);
		}

		public float[] ConvertToReference(float[] values)
		{
			return UnitManager.GetUnit(m_unitId).ConvertToReference(values, true);
		}

		public float[] ConvertToReference(float[] values, bool isAbsolute)
		{
			return UnitManager.GetUnit(m_unitId).ConvertToReference(values, isAbsolute);
		}

		public float ConvertFromReference(float value)
		{
			return UnitManager.GetUnit(m_unitId).ConvertFromReference(value, true);
		}

		public float ConvertFromReference(float value, bool isAbsolute)
		{
			return UnitManager.GetUnit(m_unitId).ConvertFromReference(value, isAbsolute);
		}

		public float[] ConvertFromReference(float[] values)
		{
			return UnitManager.GetUnit(m_unitId).ConvertFromReference(values, true);
		}

		public float[] ConvertFromReference(float[] values, bool isAbsolute)
		{
			return UnitManager.GetUnit(m_unitId).ConvertFromReference(values, isAbsolute);
		}

		public float ConvertToAnotherUnit(float value, Unit targetUnit)
		{
			return ConvertToAnotherUnit(value, targetUnit, true);
		}

		public float ConvertToAnotherUnit(float value, Unit targetUnit, bool isAbsolute)
		{
			if (targetUnit == null)
			{
				throw new ArgumentNullException(nameof(targetUnit));
			}

			if (!UnitsGroup.Equals(targetUnit.UnitsGroup))
			{
				throw new InvalidOperationException($"Unit '{SystemName}' cannot be converted to unit '{targetUnit.SystemName}'");
			}

			if (Equals(targetUnit))
			{
				return value;
			}

			return targetUnit.ConvertFromReference(ConvertToReference(value, isAbsolute), isAbsolute);
		}

		public void GetConversionToReferenceParameters(out float multiplier, out float offset)
		{
			UnitDefinition definition = UnitManager.GetUnit(m_unitId);
			if (definition.ReferenceUnit == definition)
			{
				multiplier = 1f;
				offset = 0f;
			}
			else
			{
				multiplier = (float)definition.Ratio;
				offset = (float)definition.Offset;
			}
		}

		public bool TryGetFamilyConvertibleUnits(out IEnumerable<Unit> units)
		{
			UnitDefinition definition = UnitManager.GetUnit(m_unitId);
			if (definition.UnitsFamily == null)
			{
				units = Enumerable.Empty<Unit>();
				return false;
			}

			units = definition.UnitsGroup.Units.Where(u => definition.UnitsFamily.Equals(u.UnitsFamily)).Select(u => new Unit(u.Id)).ToList();
			return true;
		}

		public bool Equals(Unit other)
		{
			return other is not null && m_unitId.Equals(other.m_unitId);
		}

		public override bool Equals(object obj)
		{
			return obj is Unit unit && Equals(unit);
		}

		public override int GetHashCode()
		{
			return m_unitId.GetHashCode();
		}

		public override string ToString()
		{
			return Symbol;
		}

		public static bool operator ==(Unit a, Unit b)
		{
			return ReferenceEquals(a, b) || a is not null && a.Equals(b);
		}

		public static bool operator !=(Unit a, Unit b)
		{
			return !(a == b);
		}
	}
}
