/*
 * Base for the filtered orbit vector validators: it reads the validated property's value by
 * reflection as an XmcMachineStaticDataEntity and exposes that entity, its processing block or its
 * extraction, cast to the Xmc types. Each TryGet method returns false with a null out value when a
 * step yields null. The validators here all treat false as valid.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  public abstract class XmcFilteredOrbitVectorValidator : Validator
  {
    #region Methods

    protected bool TryGetEntity(IConfigurationNode configurationNode, PropertyInfo property, out XmcMachineStaticDataEntity entity)
    {
      var value = property.GetValue(configurationNode, null);
      if (value == null) {
        entity = null;
        return false;
      }

      // Direct cast, so a non-null value of another type throws InvalidCastException instead of
      // returning false.
      entity = (XmcMachineStaticDataEntity) value;
      return true;
    }

    protected bool TryGetProcessingBlock(IConfigurationNode configurationNode, PropertyInfo property, out XmcDynamicProcessingBlock processingBlock)
    {
      // False if the property value or its ProcessingBlock is null; a block of another type makes
      // the cast throw.
      if (TryGetEntity(configurationNode, property, out var entity) && entity.ProcessingBlock != null) {
        processingBlock = (XmcDynamicProcessingBlock) entity.ProcessingBlock;
        return true;
      }

      processingBlock = null;
      return false;
    }

    protected bool TryGetExtraction(IConfigurationNode configurationNode, PropertyInfo property, out XmcFrequencyDomainExtraction extraction)
    {
      // False if the property value or its Extraction is null; an extraction of another type makes
      // the cast throw.
      if (TryGetEntity(configurationNode, property, out var entity) && entity.Extraction != null) {
        extraction = (XmcFrequencyDomainExtraction) entity.Extraction;
        return true;
      }

      extraction = null;
      return false;
    }
    #endregion
  }
} 
