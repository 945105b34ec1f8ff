/*
 * Chooses which physical quantities a DC-domain measurement on an input channel may use, and which
 * quantities stand for its voltage and current. The shared registry holds registered providers
 * and, for each query, keeps those whose IsApplicable accepts the data entity and uses the one
 * with the highest Priority. Two providers are defined here: a general one at priority 10 for
 * entities under a DC-domain owner node, and one at priority 999 for proximity-probe sensor chains
 * that uses gap quantities. Providers must be registered before queries; if the selection yields
 * no provider, the list query returns an empty list and the voltage and current queries return
 * null.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System.Collections.Generic;
using System.Linq;

using Configuration.Extensions;
using Configuration.Measurements;


using DomainParameters;

/// <summary>
/// General provider that applies to any data entity whose input provider is a configuration node
/// with an IDataEntityDcDomainOwner somewhere above it.
/// </summary>
public class DataEntityDcDomainOwnerDcDomainParametersPhysicalQuantitiesProvider : IDcDomainMeasurementPhysicalQuantitiesProvider
{
    #region IDcDomainPhysicalQuantitiesProvider implementation

    /// <summary>
    /// Kept below the proximity-probe provider's 999, so that provider wins whenever both apply.
    /// </summary>
    public int Priority => 10;

    public PhysicalQuantity PhysicalQuantityRepresentingVoltage => SystemUnitsProvider.PhysicalQuantities.Voltage;

    public PhysicalQuantity PhysicalQuantityRepresentingCurrent => SystemUnitsProvider.PhysicalQuantities.Current;

    public bool IsApplicable(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        // The pattern match makes this false for an input provider that is not a
        // ConfigurationNode, before any parent search runs.
        var hasParentOwner = dataEntity.InputProvider is ConfigurationNode configurationNode && configurationNode.FindClosestParentOwnerOfType<IDataEntityDcDomainOwner>() != null;

        return hasParentOwner;
    }

    public IEnumerable<PhysicalQuantity> GetCompatiblePhysicalQuantities(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        var myDynamicData = dataEntity;
        // The first entry is the quantity for the sensor chain's output unit: voltage if the
        // output is a voltage, otherwise current.
        var supportedPhysicalQuantities = new List<PhysicalQuantity>
                                              {
                                                  myDynamicData.InputProvider.InputChannel.SensorChain.IsOutputUnitVoltage ? PhysicalQuantityRepresentingVoltage : PhysicalQuantityRepresentingCurrent,
                                              };

        // Adds the sensor chain's own quantity unless it equals the first entry, so no quantity is
        // listed twice: a voltage-output chain measuring Voltage gives one entry, and one
        // measuring another quantity gives two.
        if(!supportedPhysicalQuantities.Contains(myDynamicData.InputProvider.InputChannel.SensorChain.PhysicalQuantity))
        {
            supportedPhysicalQuantities.Add(myDynamicData.InputProvider.InputChannel.SensorChain.PhysicalQuantity);
        }

        return supportedPhysicalQuantities;
    }

    #endregion
}

public class DcDomainParametersPhysicalQuantitiesProvider
{
    #region Instance Management

    /// <summary>
    /// One shared registry; every caller that uses Instance sees the same set of providers.
    /// </summary>
    public static DcDomainParametersPhysicalQuantitiesProvider Instance { get; } = new DcDomainParametersPhysicalQuantitiesProvider();

    #endregion

    /// <summary>
    /// There is no duplicate check, so registering the same provider twice stores it twice.
    /// </summary>
    public void RegisterProvider(IDcDomainMeasurementPhysicalQuantitiesProvider provider)
    {
        _providers.Add(provider);
    }

    private readonly List<IDcDomainMeasurementPhysicalQuantitiesProvider> _providers = new List<IDcDomainMeasurementPhysicalQuantitiesProvider>();

    public IEnumerable<PhysicalQuantity> GetCompatiblePhysicalQuantities(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        // Filters by IsApplicable, picks the highest Priority, and asks only that provider; if the
        // selection is null, the ?. and ?? turn it into an empty list instead of null.
        return _providers.Where(provider => provider.IsApplicable(dataEntity)).MaxBy(provider => provider.Priority)?.GetCompatiblePhysicalQuantities(dataEntity) ?? new List<PhysicalQuantity>();
    }

    public PhysicalQuantity GetPhysicalQuantityRepresentingVoltage(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        // Same selection as the list query; gives null when the selection yields no provider.
        return _providers.Where(provider => provider.IsApplicable(dataEntity)).MaxBy(provider => provider.Priority)?.PhysicalQuantityRepresentingVoltage;
    }

    public PhysicalQuantity GetPhysicalQuantityRepresentingCurrent(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        return _providers.Where(provider => provider.IsApplicable(dataEntity)).MaxBy(provider => provider.Priority)?.PhysicalQuantityRepresentingCurrent;
    }
}

/// <summary>
/// Proximity-probe provider: it applies to a sensor chain of the ProximityProbes family and reports
/// gap-based quantities.
/// </summary>
public class ProcessingBlockWithProximityProbesSensorFamilyDcDomainParametersPhysicalQuantitiesProvider : IDcDomainMeasurementPhysicalQuantitiesProvider
{
    #region IDcDomainParameters_PhysicalQuantitiesProvider implementation

    /// <summary>
    /// Set above the general provider's 10, so this provider is chosen whenever a proximity-probe
    /// entity also sits under a DC-domain owner.
    /// </summary>
    public int Priority => 999;

    public PhysicalQuantity PhysicalQuantityRepresentingVoltage => SystemUnitsProvider.PhysicalQuantities.GapVoltage;

    public PhysicalQuantity PhysicalQuantityRepresentingCurrent => SystemUnitsProvider.PhysicalQuantities.GapCurrent;

    public bool IsApplicable(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        // Equals is called on the known family, so a null SensorFamily is only passed as an
        // argument and is never dereferenced.
        var hasProximityProbesSensorFamily = Sensors.SensorFamilies.ProximityProbes.Equals(dataEntity.InputProvider.InputChannel.SensorChain.SensorFamily);

        return hasProximityProbesSensorFamily;
    }

    public IEnumerable<PhysicalQuantity> GetCompatiblePhysicalQuantities(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
        var myDynamicData = dataEntity;
        // Always lists Gap first, then gap voltage or gap current by output unit; unlike the
        // general provider, it does not add the sensor chain's own quantity.
        var supportedPhysicalQuantities = new List<PhysicalQuantity>
                                              {
                                                  SystemUnitsProvider.PhysicalQuantities.Gap,
                                                  myDynamicData.InputProvider.InputChannel.SensorChain.IsOutputUnitVoltage ? PhysicalQuantityRepresentingVoltage : PhysicalQuantityRepresentingCurrent,
                                              };

        return supportedPhysicalQuantities;
    }

    #endregion
}
