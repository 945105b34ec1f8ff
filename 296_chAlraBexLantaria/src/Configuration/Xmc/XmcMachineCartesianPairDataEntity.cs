using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public abstract class XmcMachineCartesianPairDataEntity : XmcStaticDataEntity, IVectorDataEntity
    {
        public static readonly PersistedElementDefinition<XmcMachineCartesianPairDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmcMachineCartesianPairDataEntity>(
                                nameof(XmcMachineCartesianPairDataEntity),
                                new IPropertyDefinition<XmcMachineCartesianPairDataEntity>[0],
                                XmcStaticDataEntity.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Cartesian;

        public abstract PhysicalValue XMaxFullDisplayValue { get; }

        public abstract PhysicalValue XMinFullDisplayValue { get; }

        public abstract PhysicalValue YMaxFullDisplayValue { get; }

        public abstract PhysicalValue YMinFullDisplayValue { get; }

        public Rectifier PhasePreferredRectifier { get; }

        public Rectifier PhaseMeasuredDataRectifier { get; }

        public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

        public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree);

        public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);

        protected XmcMachineCartesianPairDataEntity()
        {
        }

        protected XmcMachineCartesianPairDataEntity(Guid id)
            : base(id)
        {
        }
    }
}
