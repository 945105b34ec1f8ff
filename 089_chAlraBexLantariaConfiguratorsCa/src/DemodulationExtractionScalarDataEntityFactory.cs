/*
 * A data entity factory that creates a demodulation extraction scalar entity. It applies only when
 * a demodulation provider asks for the ScalarAmplitude data and output type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation;

/// <inheritdoc />
public class DemodulationExtractionScalarDataEntityFactory : IDataEntityFactory
{
    #region Implementation of ILabeled

    /// <summary>
    /// The display name comes from a localized resource.
    /// </summary>
    public string Name => DataEntities.AmplitudeScalar;
    #endregion

    #region Implementation of IDataEntityFactory

    /// <summary>
    /// A fixed priority passed to the factory service, which decides how it ranks against the other
    /// factories.
    /// </summary>
    public int Priority => 10000;

    public IDataEntity CreateDataEntity(IDomainParameters domainParameters)
    {
        // The domain parameters are passed straight to the new entity.
        return new DemodulationExtractionScalarDataEntity(domainParameters);
    }

    public bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner parent)
    {
        // Both conditions must hold. A demodulation provider asking for any other type, or any
        // other owner, is left to other factories.
        return (parent is IDataEntityDomainOwnerDemodulationProvider) && dataAndOutputType.Equals(DataAndOutputType.ScalarAmplitude);
    }

    #endregion
}
