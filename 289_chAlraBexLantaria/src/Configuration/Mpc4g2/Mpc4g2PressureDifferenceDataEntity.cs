/*
 * Static data entity for a pressure difference, reported as a static-pressure scalar with one
 * amplitude component. Its default display range comes from the protection of the owning delta
 * quasi-static pressure processing block. It adds no persisted properties of its own beyond those
 * of the base static entity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Packages.Vm600.DataEntities), "PressureDifferenceDataEntity_Name")]
	public class Mpc4g2PressureDifferenceDataEntity : Mpc4g2StaticDataEntity, IMpc4g2ScalarDataEntity, IScalarDataEntity, IStaticDataEntity, IDataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2PressureDifferenceDataEntity> PersistanceDefinition;

		/// <summary>
		/// Null when the processing block is absent or of another type, which makes both default
		/// display values null.
		/// </summary>
		private Mpc4g2DeltaQuasiStaticPressureProcessingBlock DeltaQuasiStaticPressureProcessingBlock => ProcessingBlock as Mpc4g2DeltaQuasiStaticPressureProcessingBlock;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override PhysicalQuantity PhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.StaticPressure;

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new Mpc4g2ScalarComponent[1] { AmplitudeScalarComponent };

		/// <summary>
		/// The measured-data rectifier is passed to the protection for the minimum but not for the
		/// maximum.
		/// </summary>
		public override PhysicalValue DefaultMinFullDisplayValue => DeltaQuasiStaticPressureProcessingBlock?.Protection?.GetMinFullDisplayValue(this, MeasuredDataRectifier, false, true);

		public override PhysicalValue DefaultMaxFullDisplayValue => DeltaQuasiStaticPressureProcessingBlock?.Protection?.GetMaxFullDisplayValue(this, false, true);

		public override DataType DataType { get; } = DataType.Scalar;


		
        public Mpc4g2PressureDifferenceDataEntity()
        {
            // Only newly created entities get the bad-data-quality flag here; the id constructor
            // that the factory uses skips it.
            InitializeBooleanEntities();
        }

        internal Mpc4g2PressureDifferenceDataEntity(Guid id)
            : base(id)
        {
        }
        

		public override string GetDefaultName()
		{
			return Packages.Vm600.Mpc4g2.PressureDifferenceDataEntity_DefaultName;
		}

		private void InitializeBooleanEntities()
		{
			BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
		}

		
        static Mpc4g2PressureDifferenceDataEntity()
        {
            // Persisted as "PressureDifferenceStatic" with an empty property list; the factory
            // rebuilds instances through the internal id constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2PressureDifferenceDataEntity>("PressureDifferenceStatic", new IPropertyDefinition<Mpc4g2PressureDifferenceDataEntity>[0], (Guid id) => new Mpc4g2PressureDifferenceDataEntity(id), Mpc4g2StaticDataEntity.PersistanceDefinition);
        }
    }
}
