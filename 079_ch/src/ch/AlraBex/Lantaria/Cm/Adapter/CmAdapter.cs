namespace ch.AlraBex.Lantaria.Cm.Adapter;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;

/// <summary>
/// Adapter for specific functionality relative to Combustion Monitoring.
/// This class is not part of the common package.  To avoid a strong reference to Combustion Monitoring, it uses a plugin mechanism
/// when the class is initialized to search for known implementations of <see cref="ICmAdapter"/>.
/// </summary>
/// <remarks>This class is documented as part of the SW design in LANTARIA013_00_SoftwareDesignDocument.</remarks>
public static class CmAdapter
{
    /// <summary>
    /// A dictionary caching the references to all instances of <see cref="ICmAdapter"/>.
    /// </summary>
    private static readonly Dictionary<PackageIdentifier, ICmAdapter> m_adapters;

    /// <summary>The logger for this Lantaria component.</summary>
    private static readonly Logger _logger;

    /// <summary>Initializes the <see cref="CmAdapter"/> class.</summary>
    static CmAdapter()
    {
        // The logger is assigned before any adapter is loaded so that every later failure in this
        // class has somewhere to go.
        _logger = LoggerProvider.GetLogger(nameof(CmAdapter));

        m_adapters = new Dictionary<PackageIdentifier, ICmAdapter>();
        // Adapters are registered once, in plugin load order, and that order decides which adapter
        // answers first in every lookup below. Dictionary.Add throws on a second adapter with the
        // same PackageIdentifier, and an exception here makes the whole type unusable for the rest
        // of the process.
        LoadAdapters().ForEach(x =>
        {
            m_adapters.Add(x.PackageIdentifier, x);
        });
    }

    /// <summary>
    /// Returns the current list of all band peak data entities defined in the active configuration.
    /// </summary>
    /// <param name="configuration">The current LANTARIA configuration to use for the method.</param>
    /// <returns>The known list of all the current band peak data entities forming the current configuration of the system.</returns>
    /// <exception cref="ArgumentNullException">configuration</exception>
    public static IEnumerable<CmBandDataEntityWrapper> GetBandPeakDataEntities(LantariaConfiguration configuration, SamplingMode samplingMode)
    {
        if (configuration is null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        // Keyed by identifier so that the first adapter to report an entity wins and later
        // duplicates are only logged.
        var result = new Dictionary<ILantariaDataEntityIdentifier, CmBandDataEntityWrapper>();

        // A throwing adapter is logged and skipped; entities it yielded before the throw stay in
        // the result, so partial answers are possible.
        foreach (var cmAdapter in m_adapters.Values)
        {
            try
            {
                foreach (var entity in cmAdapter.GetBandPeakDataEntities(configuration, samplingMode))
                {
                    if (!result.ContainsKey(entity.DataEntity.Identifier))
                    {
                        result.Add(entity.DataEntity.Identifier, entity);
                    }
                    else
                    {
                        _logger.Warning("An equal data entity was already added... Data entity id {dataEntityIdentifier}", entity.DataEntity.Identifier);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting BandPeak data entity for {cmAdapter}", cmAdapter.GetType());
            }
        }

        // An empty sequence, never null, when no adapter is loaded or all of them fail.
        return result.Values;
    }

    /// <summary>
    /// Gets the sampling setting for the given spectrum.
    /// </summary>
    /// <param name="packageId">The package identifier.</param>
    /// <param name="entity">The spectrum data entity.</param>
    /// <returns>An implementation of ISamplingSetting.</returns>
    public static ISamplingSettings GetSamplingSettings(PackageIdentifier packageId, ISpectrumDataEntity entity)
    {
        if (packageId is null)
        {
            throw new ArgumentNullException(nameof(packageId));
        }

        if (entity is null)
        {
            throw new ArgumentNullException(nameof(entity));
        }

        // Null when no adapter is registered for the package; an exception from the adapter itself
        // is not caught here.
        return !m_adapters.ContainsKey(packageId) ? null : m_adapters[packageId].GetSamplingSettings(entity);
    }

    /// <summary>
    /// Determines whether the entity is a band peak data entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns>
    ///   <c>true</c> if the entity is a band peak; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsBandPeak(IFrequencyLineDataEntity entity)
    {
        if (entity is null)
        {
            throw new ArgumentNullException(nameof(entity));
        }

        // The first adapter answering true decides; one that throws counts as a false answer, and
        // the search goes on with the next adapter.
        foreach (var cmAdapter in m_adapters.Values)
        {
            try
            {
                if (cmAdapter.IsBandPeak(entity))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting BandPeak data entity for {cmAdapter}", cmAdapter.GetType());
            }
        }

        return false;
    }

    /// <summary>
    /// Gets the <see cref="CmBandDataEntityWrapper"/> for the given band peak datat entity.
    /// </summary>
    /// <param name="entity">The band peak data entity</param>
    /// <returns>The corresponding <see cref="CmBandDataEntityWrapper"/> or <c>null</c> if the data entity is not a reconized band peak entity.</returns>
    public static CmBandDataEntityWrapper GetWrappedBandPeakDataEntity(IFrequencyLineDataEntity entity)
    {
        if (entity is null)
        {
            throw new ArgumentNullException(nameof(entity));
        }

        // The first successful TryGet wins, so if two adapters recognise the same entity, load
        // order picks the wrapper.
        foreach (var cmAdapter in m_adapters.Values)
        {
            try
            {
                if (cmAdapter.TryGetWrappedBandPeakDataEntity(entity, out var wrappedBandPeak))
                {
                    return wrappedBandPeak;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting BandPeak data entity for {cmAdapter}", cmAdapter.GetType());
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the current list of all input spectrum data entities, needed for some processing inside the CM domain (like in CM scripts).
    /// </summary>
    /// <param name="configuration">The current LANTARIA configuration to use for the method.</param>
    /// <returns>The known list of all the current input spectrum data entities forming the current configuration of the system.</returns>
    /// <exception cref="ArgumentNullException">configuration</exception>
    /// <remarks>
    /// This function is used within the context of processing scripts as well as for the AvailableScriptDataEntity, so no configuration filters should
    /// be applied!
    /// </remarks>
    public static IEnumerable<ISpectrumDataEntity> GetAvailableInputSpectrumDataEntities(ICymeDorConfiguration configuration)
    {
        if (configuration is null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        // Same merge rule as for band peaks: the first entity per identifier is kept and later
        // ones are logged as duplicates.
        var result = new Dictionary<ILantariaDataEntityIdentifier, ISpectrumDataEntity>();

        foreach (var cmAdapter in m_adapters.Values)
        {
            try
            {
                foreach (var entity in cmAdapter.GetAvailableInputSpectrumDataEntities(configuration))
                {
                    if (!result.ContainsKey(entity.Identifier))
                    {
                        result.Add(entity.Identifier, entity);
                    }
                    else
                    {
                        _logger.Warning("An equal data entity was already added... Data entity id {dataEntityIdentifier}", entity.Identifier);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting BandPeak data entity for {cmAdapter}", cmAdapter.GetType());
            }
        }

        return result.Values;
    }

    /// <summary>
    /// Gets the frequency domain extraction information.
    /// </summary>
    /// <param name="spectrum">The spectrum.</param>
    /// <returns>The frequency domain extraction information.</returns>
    public static IEnumerable<FrequencyDomainExtractionInfo> GetFrequencyDomainExtractionInfo(ISpectrumDataEntity spectrum)
    {
        if (spectrum is null)
        {
            throw new ArgumentNullException(nameof(spectrum));
        }

        // Only the first adapter that does not throw is asked; its answer, even null or empty, is
        // returned, and later adapters are consulted only after a failure. Null when there are no
        // adapters or all throw.
        foreach (var adapter in m_adapters.Values)
        {
            try
            {
                return adapter.GetFrequencyDomainExtractionInfo(spectrum);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting FrequencyDomainExtractionInfo for {cmAdapter}", adapter.GetType());
            }
        }

        return null;
    }

    /// <summary>
    /// Gets an existing <see cref="IStaticDataEntity"/> matching the <see cref="CmBand"/> and the given spectrum.
    /// </summary>
    /// <param name="band">The band.</param>
    /// <param name="spectrum">The spectrum.</param>
    /// <returns>The matching band peak data entity or <c>null</c>, if none could be found.</returns>
    public static IStaticDataEntity GetMatchingBandPeak(CmBand band, ISpectrumDataEntity spectrum)
    {
        if (spectrum is null)
        {
            throw new ArgumentNullException(nameof(spectrum));
        }

        if (band is null)
        {
            throw new ArgumentNullException(nameof(band));
        }

        // As with extraction info, the first non-throwing adapter's answer is final, even when it
        // is null.
        foreach (var adapter in m_adapters.Values)
        {
            try
            {
                return adapter.GetMatchingBandPeak(band, spectrum);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error getting frequency line for band {cmAdapter}", adapter.GetType());
            }
        }

        return null;
    }

    /// <summary>
    /// Loads the available instances of adapters.
    /// </summary>
    /// <returns>The list of adpaters.</returns>
    [SuppressMessage("Sonar Code Smell", "S1075:URIs should not be hardcoded", Justification = "This can not be changed without changing all current setups of LANTARIA systems!")]
    private static IEnumerable<ICmAdapter> LoadAdapters()
    {
        // The bin folder is searched with all subdirectories, so every loadable
        // ICmAdapter below it is registered.
        return ComponentLoader.LoadComponents<ICmAdapter>(LantariaEnvironment.DLL_FILTER_TO_CM_ADAPTER, SearchOption.AllDirectories);
    }
}
