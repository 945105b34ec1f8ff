/*
 * Offers the unfiltered orbit data entity for Xmx owners. IsApplicable requires an
 * IXmxDataEntityOwner together with the UnfilteredOrbit output type. Name comes from localized
 * resources and Priority is 1024, like the other Xmx factories.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DataEntityFactories
{
    public class XmxUnfilteredOrbitDataEntityFactory : IDataEntityFactory
    {
        /// <inheritdoc />
        public string Name => Localization.Packages.Vm600.DataEntities.DataEntityType_UnfilteredOrbit;

        /// <inheritdoc />
        public int Priority => 1024;

        /// <inheritdoc />
        public IDataEntity CreateDataEntity(IDomainParameters domainParameters)
        {
            // Returns the general XmxOrbitDataEntity rather than a type specific to unfiltered
            // orbits. domainParameters is not used.
            return new XmxOrbitDataEntity();
        }

        /// <inheritdoc />
        public bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner dataEntityOwner)
        {
            // Matches DataAndOutputType.UnfilteredOrbit, not a separate unfiltered type.
            return dataEntityOwner is IXmxDataEntityOwner && dataAndOutputType.Equals(DataAndOutputType.UnfilteredOrbit);
        }
    }
}
