/*
 * Supplies the physical quantities for DC-domain measurements whose input provider is an
 * XmxSpeedProcessingBlockMonitoringSection. IsApplicable picks out those entities. The compatible
 * list and the default are then both taken from the sensor chain of the entity's input channel: a
 * chain with voltage output gets gap voltage, and any other chain gets gap current.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed
{
  public class XmxSpeedProcessingBlockDcDomainParametersPhysicalQuantitiesProvider : IDcDomainMeasurementPhysicalQuantitiesProvider
  {
    public int Priority
    {
      get
      {
        return 999;
      }
    }

    public PhysicalQuantity PhysicalQuantityRepresentingVoltage
    {
      get
      {
        return SystemUnitsProvider.PhysicalQuantities.GapVoltage;
      }
    }

    public PhysicalQuantity PhysicalQuantityRepresentingCurrent
    {
      get
      {
        return SystemUnitsProvider.PhysicalQuantities.GapCurrent;
      }
    }

    /// <summary>
    /// The result depends only on the runtime type of InputProvider, so a null InputProvider gives
    /// false rather than an exception.
    /// </summary>
    public bool IsApplicable(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
      return dataEntity.InputProvider is XmxSpeedProcessingBlockMonitoringSection;
    }

    public IEnumerable<PhysicalQuantity> GetCompatiblePhysicalQuantities(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
      // The list always holds exactly one entry, and it is the same quantity
      // GetDefaultPhysicalQuantity returns for this entity. The chain from the entity down to its
      // sensor chain is dereferenced without null checks.
      return new List<PhysicalQuantity>()
      {
        dataEntity.InputProvider.InputChannel.SensorChain.IsOutputUnitVoltage ? this.PhysicalQuantityRepresentingVoltage : this.PhysicalQuantityRepresentingCurrent
      };
    }

    public PhysicalQuantity GetDefaultPhysicalQuantity(IDomainStaticDataEntityWithInputProvider dataEntity)
    {
      // This is the same voltage-or-current choice as the compatible list, written with the
      // condition negated, so both must change together.
      if (!dataEntity.InputProvider.InputChannel.SensorChain.IsOutputUnitVoltage)
        return this.PhysicalQuantityRepresentingCurrent;
      return this.PhysicalQuantityRepresentingVoltage;
    }
  }
}
