/*
 * Concrete scalar form of the VMax entity. It adds no persisted properties of its own and chains
 * to XmxVMaxStaticDataEntity.PersistanceDefinition, so only the inherited ones are stored. It
 * exposes a single amplitude scalar component, measured with the time-domain true-peak rectifier,
 * on one device output.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System;
	using System.Collections.Generic;
	using Common.Configuration;
	using Common.Configuration.DataEntities;
	using Model;
	using ObjectDefinition.PropertyDefinition;
	using Persistance;
	using Persistance.Definitions;

	public class XmxVMaxScalarDataEntity : XmxVMaxStaticDataEntity, IXmxScalarDataEntity
	{
		/// <summary>
		/// The property array is empty, so everything saved comes from the parent definition; the
		/// lambda rebuilds an instance from its stored id during load.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxVMaxScalarDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxVMaxScalarDataEntity>(
			nameof(XmxVMaxScalarDataEntity),
			new IPropertyDefinition<XmxVMaxScalarDataEntity>[]
			{
			},
			( id ) => new XmxVMaxScalarDataEntity( id ),
			XmxVMaxStaticDataEntity.PersistanceDefinition
		);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxVMaxScalarDataEntity;

		#region IDefinedObject

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion
		#region IScalarDataEntity Members

		/// <summary>
		///     DataType
		/// </summary>
		public override DataType DataType => DataType.Scalar;

		#endregion //IScalarDataEntity Members
		#region IScalarComponentOwner Members

		/// <summary>
		/// The single amplitude component lines up with DeviceOutputCount of 1; the vector subclass
		/// returns two of each.
		/// </summary>
		public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

		#endregion //IScalarComponentOwner Members

		public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.TimeDomain.TruePeak.Peak;

		public override int DeviceOutputCount => 1;

		/// <summary>
		///     Initializes a new instance of the <see cref="XmxVMaxScalarDataEntity" /> class.
		/// </summary>
		public XmxVMaxScalarDataEntity() : base()
		{
		}

		/// <summary>
		/// Used by the persistence factory; the base id constructor does not set Averages, so its
		/// value comes from the loaded data.
		/// </summary>
		public XmxVMaxScalarDataEntity( Guid id ) : base( id )
		{
		}
	}
}
