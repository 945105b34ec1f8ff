using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Packages.Vm600.DataEntities), "DifferentialExpansionDataEntity_Name")]
	public class Mpc4g2DifferentialExpansionDataEntity : Mpc4g2StaticDataEntity, IMpc4g2ScalarDataEntity, IScalarDataEntity, IStaticDataEntity, IDataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionDataEntity> PersistanceDefinition;

		private Mpc4g2DifferentialHousingExpansionProcessingBlock DifferentialHousingExpansionProcessingBlock => ProcessingBlock as Mpc4g2DifferentialHousingExpansionProcessingBlock;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override PhysicalQuantity PhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Expansion;

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new Mpc4g2ScalarComponent[1] { AmplitudeScalarComponent };

		public override PhysicalValue DefaultMinFullDisplayValue => DifferentialHousingExpansionProcessingBlock?.Protection?.GetMinFullDisplayValue(this, MeasuredDataRectifier, false, true);

		public override PhysicalValue DefaultMaxFullDisplayValue => DifferentialHousingExpansionProcessingBlock?.Protection?.GetMaxFullDisplayValue(this, false, true);

		public override DataType DataType { get; } = DataType.Scalar;


		
        public Mpc4g2DifferentialExpansionDataEntity()
        {
            InitializeBooleanEntities();
        }

        internal Mpc4g2DifferentialExpansionDataEntity(Guid id)
            : base(id)
        {
        }
        

		public override string GetDefaultName()
		{
			return Packages.Vm600.Mpc4g2.DifferentialExpansionDataEntity_DefaultName;
		}

		private void InitializeBooleanEntities()
		{
			BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
		}

		
        static Mpc4g2DifferentialExpansionDataEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionDataEntity>("DifferentialExpansionStatic", new IPropertyDefinition<Mpc4g2DifferentialExpansionDataEntity>[0], (Guid id) => new Mpc4g2DifferentialExpansionDataEntity(id), Mpc4g2StaticDataEntity.PersistanceDefinition);
        }
    }
}
