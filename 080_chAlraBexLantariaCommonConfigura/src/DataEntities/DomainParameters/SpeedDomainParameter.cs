/*
 * Describes the speed domain for configuration data. It always reports rotation speed as its
 * quantity and zero integrations, and gives fixed X display bounds of 0 to 5000 rpm. Its
 * persistence definition stores only the node type, with no properties.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters
{
	public class SpeedDomainParameter : ConfigurationNodeChild, IDomainParameters
	{
		/// <summary>
		/// Shared by every instance and returned directly as the default lower display bound.
		/// </summary>
		private static readonly PhysicalValue _defaultMinSpeed = new PhysicalValue(0f, SystemUnitsProvider.Units.RevolutionPerMinute, true);
		private static readonly PhysicalValue _defaultMaxSpeed = new PhysicalValue(5000f, SystemUnitsProvider.Units.RevolutionPerMinute, true);
		/// <summary>
		/// Because the property list is empty, Rectifier is neither written nor restored by this
		/// definition.
		/// </summary>
		public static readonly PersistedElementDefinition<SpeedDomainParameter> PersistanceDefinition = new PersistedElementDefinition<SpeedDomainParameter>("SpeedDomainParameter", new IPropertyDefinition<SpeedDomainParameter>[0], () => new SpeedDomainParameter(), null, null);
		public IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}
		public Rectifier Rectifier
		{
			get;
			set;
		}
		public PhysicalQuantity PhysicalQuantity
		{
			get
			{
				return SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
			}
			// Discards any assigned value, so the quantity stays rotation speed.
			set
			{
			}
		}
		public int IntegrationCount
		{
			get
			{
				return 0;
			}
		}
		public DataEntityDomain DataEntityDomain
		{
			get
			{
				return DataEntityDomain.Speed;
			}
		}
		/// <summary>
		/// Only the X dimension has a default; any other dimension throws NotSupportedException.
		/// </summary>
		public PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
		{
			if (scalarComponentDimension == ScalarComponentDimension.X)
			{
				return SpeedDomainParameter._defaultMinSpeed;
			}
			throw new NotSupportedException();
		}
		public PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
		{
			if (scalarComponentDimension == ScalarComponentDimension.X)
			{
				return SpeedDomainParameter._defaultMaxSpeed;
			}
			throw new NotSupportedException();
		}
	}
}
