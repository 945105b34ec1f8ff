/*
 * Offers the scalar amplitude data entity for Xmx owners. IsApplicable requires an
 * IXmxDataEntityOwner parent and DataAndOutputType.ScalarAmplitude. Name is localized and Priority
 * is 1024.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DataEntityFactories
{
    public class XmxScalarAmplitudeDataEntityFactory : IDataEntityFactory
    {
        /// <inheritdoc />
        public string Name => Localization.Packages.Vm600.DataEntities.AmplitudeScalar;

        /// <inheritdoc />
        public int Priority => 1024;

        /// <inheritdoc />
        public IDataEntity CreateDataEntity(IDomainParameters domainParameters)
        {
            // OutputType is set to the same ScalarAmplitude value that IsApplicable tests. This
            // keeps the created entity consistent with the type it was chosen for.
            return new XmxScalarDomainDataEntity(domainParameters) { OutputType = DataAndOutputType.ScalarAmplitude };
        }

        /// <inheritdoc />
        public bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner parent)
        {
            return parent is IXmxDataEntityOwner && dataAndOutputType.Equals(DataAndOutputType.ScalarAmplitude);
        }
    }
}
