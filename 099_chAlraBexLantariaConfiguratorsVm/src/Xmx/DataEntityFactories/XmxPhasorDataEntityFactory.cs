/*
 * Offers the phasor amplitude-phase-frequency data entity for Xmx owners. IsApplicable matches
 * only an IXmxDataEntityOwner parent with DataAndOutputType.PhasorAmplitudePhaseFrequency. Name is
 * localized and Priority is 1024.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DataEntityFactories
{
    public class XmxPhasorDataEntityFactory : IDataEntityFactory
    {
        /// <inheritdoc />
        public string Name => Localization.Packages.Vm600.DataEntities.AmplitudePhaseFrequencyPhasor;

        /// <inheritdoc />
        public int Priority => 1024;


        /// <inheritdoc />
        public IDataEntity CreateDataEntity(IDomainParameters domainParameters)
        {
            // The domain parameters are passed through to the new entity unchanged.
            return new XmxPhasorDomainDataEntity(domainParameters);
        }

        /// <inheritdoc />
        public bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner parent)
        {
            return parent is IXmxDataEntityOwner && dataAndOutputType.Equals(DataAndOutputType.PhasorAmplitudePhaseFrequency);
        }
    }
}
