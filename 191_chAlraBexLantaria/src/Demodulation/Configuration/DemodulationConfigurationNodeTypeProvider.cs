using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;
using static ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

/// <summary>
/// Static node types for demodulated data. Each type lists its parent types, and a parent must be
/// declared above the types that use it, because static fields are set in the order they are
/// written.
/// </summary>
public static class DemodulationConfigurationNodeTypeProvider
{
    /// <summary>
    /// Represents the Demodulation provider, it's direct children are <see cref="DemodulationDataEntity"/>
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationProvider = new("Demodulation", []);

    #region DataEntities

    /// <summary>
    /// Represents the entity of a data definition element
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationDataEntity = new("Demodulation data entity",
        [DataEntity]);

    #region DemodulationStaticDataEntity

    /// <summary>
    /// Represents the entity of a data definition element of type waveform
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationWaveformDataEntity = new("Demodulation waveform data entity",
        [DemodulationDataEntity, WaveformDataEntity]);

    /// <summary>
    /// Represents the entity of a data definition element of type Spectrum
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationSpectrumDataEntity = new("Demodulation spectrum data entity",
        [DemodulationDataEntity, SpectrumDataEntity]);

    /// <summary>
    /// Represents the entity of a data definition element of type static
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationStaticDataEntity = new("Demodulation static data entity",
        [DemodulationDataEntity, StaticDataEntity]);
    #endregion DemodulationStaticDataEntity

    /// <summary>
    /// Represents the entity of a data definition element of type scalar
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationScalarDataEntity = new("Demodulation scalar data entity",
        [DemodulationStaticDataEntity, ScalarDataEntity]);
    #endregion DataEntities

    /// <summary>
    /// Represents the entity of an extraction scalar data definition element
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationExtractionScalarDataEntity = new("Demodulation extraction scalar data entity",
        new[] { DemodulationScalarDataEntity });

    /// <summary>
    /// Derives from the demodulation scalar entity, so it is also a static, scalar and general
    /// demodulation data entity.
    /// </summary>
    public static readonly ConfigurationNodeType DemodulationCrestFactorDataEntity = new("Demodulation crest factor scalar data entity",
        new[] { DemodulationScalarDataEntity });

    #region Helper methods
    /// <summary>
    /// Runs once, on first access to any member of this class, and registers the localized
    /// resources for the provider, the base data entity and the crest factor entity. All three
    /// share one resource manager, so their names are looked up in this class's resources.
    /// </summary>
    static DemodulationConfigurationNodeTypeProvider()
    {
        // The resource manager is created from this type, so the embedded resources must have the
        // same name as this class.
        var resMngr = new ResourceManager(typeof(DemodulationConfigurationNodeTypeProvider));

        LantariaResourceHelper.RegisterResourceProvider(DemodulationProvider.Name, resMngr);
        LantariaResourceHelper.RegisterResourceProvider(DemodulationDataEntity.Name, resMngr);
        LantariaResourceHelper.RegisterResourceProvider(DemodulationCrestFactorDataEntity.Name, resMngr);
    }

    /// <summary>
    /// Does nothing by itself. Calling it makes the static constructor run, so the resources are
    /// registered before a node type name needs a localized text.
    /// </summary>
    internal static void Register()
    {
        // calls the static constructor
    }
    #endregion
}
