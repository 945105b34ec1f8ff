using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.DataEntityFactories
{
    public class Mpc4g2ScalarPhaseDataEntityFactory : IDataEntityFactory
    {
        public string Name => Localization.Packages.Vm600.DataEntities.PhaseScalar;

        public int Priority => 1024;

        public IDataEntity CreateDataEntity(IDomainParameters domainParameters)
        {
            return new Mpc4g2ScalarDomainDataEntity(domainParameters) { OutputType = DataAndOutputType.ScalarPhase };
        }

        public bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner dataEntityOwner)
        {
            return dataEntityOwner is IMpc4g2DataEntityOwner && dataAndOutputType.Equals(DataAndOutputType.ScalarPhase);
        }
    }
}
