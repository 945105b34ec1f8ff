/*
 * Tells the protobuf-net default runtime model about the Cm inheritance tree, so objects declared
 * as a base type such as ConfigurationNode, DataEntity or DataItem can be written and read back as
 * their concrete Cm subtype. Each call links one subtype to its direct base under a field tag
 * taken from a single running counter, which makes every tag unique across the whole list.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Cm;

using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Cm
{
  /// <summary>
  /// CM 2.0.
  /// LANTARIA - Serialization.
  /// </summary>
  public static class ProtoSerializationRegister
  {
    /// <summary>
    /// Registers the sub-types.
    /// </summary>
    public static void RegisterSubTypes()
    {
      // Tags count up from 80000 in call order: CmBand gets 80000, CmDataEntity 80001, and the
      // last entry, CmSamplingSettings, gets 80023. Protobuf-net writes the tag into the stream,
      // so inserting or reordering lines renumbers every later type and changes how already stored
      // data is read; new types belong at the end.
      Int32 i = 80000;

      RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(i++, typeof(CmBand));
      RuntimeTypeModel.Default[typeof(DataEntity)].AddSubType(i++, typeof(CmDataEntity));
      RuntimeTypeModel.Default[typeof(CmStaticDataEntity)].AddSubType(i++, typeof(CmFrequencyLineDataEntity));
      RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(i++, typeof(CmProcessing));
      RuntimeTypeModel.Default[typeof(ServerProcessingBlock)].AddSubType(i++, typeof(CmProcessingBlock));
      RuntimeTypeModel.Default[typeof(CmStaticDataEntity)].AddSubType(i++, typeof(CmScalarDataEntity));
      RuntimeTypeModel.Default[typeof(CmProcessing)].AddSubType(i++, typeof(CmSpectralBandsProcessing));
      RuntimeTypeModel.Default[typeof(CmProcessing)].AddSubType(i++, typeof(CmPeakHoldProcessing));
      RuntimeTypeModel.Default[typeof(CmSpectrumDataEntity)].AddSubType(i++, typeof(CmCompositeBandSpectrumDataEntity));
      RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(i++, typeof(CmBandAggregationExtraction));
      RuntimeTypeModel.Default[typeof(CmFrequencyLineDataEntity)].AddSubType(i++, typeof(CmAggregatedFrequencyLineDataEntity));
      RuntimeTypeModel.Default[typeof(CmScalarDataEntity)].AddSubType(i++, typeof(CmDominantBasketScalarDataEntity));
      RuntimeTypeModel.Default[typeof(CmProcessing)].AddSubType(i++, typeof(CmSpectralLinesProcessing));
      RuntimeTypeModel.Default[typeof(CmSpectrumDataEntity)].AddSubType(i++, typeof(CmPeakHoldSpectrumDataEntity));
      RuntimeTypeModel.Default[typeof(CmSpectrumDataEntity)].AddSubType(i++, typeof(CmCompositeLineSpectrumDataEntity));
      RuntimeTypeModel.Default[typeof(CmDataEntity)].AddSubType(i++, typeof(CmSpectrumDataEntity));
      // Calls need not follow hierarchy depth: CmStaticDataEntity is already used as a base above
      // and is only attached under CmDataEntity here, which itself hangs under DataEntity.
      RuntimeTypeModel.Default[typeof(CmDataEntity)].AddSubType(i++, typeof(CmStaticDataEntity));
      RuntimeTypeModel.Default[typeof(CmScalarDataEntity)].AddSubType(i++, typeof(CmAggregatedScalarDataEntity));
      // General data items are linked too, giving the chain LantariaDataItem, DataItem,
      // StaticDataItem and then the Cm item types below it.
      RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(i++, typeof(DataItem));
      RuntimeTypeModel.Default[typeof(DataItem)].AddSubType(i++, typeof(StaticDataItem));
      RuntimeTypeModel.Default[typeof(StaticDataItem)].AddSubType(i++, typeof(CmFrequencyLineDataItem));
      RuntimeTypeModel.Default[typeof(DataItem)].AddSubType(i++, typeof(CmSpectrumDataItem));
      RuntimeTypeModel.Default[typeof(StaticDataItem)].AddSubType(i++, typeof(CmScalarDataItem));
      RuntimeTypeModel.Default[typeof(SamplingSettingsBase)].AddSubType(i++, typeof(CmSamplingSettings));
    } //RegisterSubTypes()
  } //ProtoSerializationRegister
} //ch.AlraBex.Lantaria.Cm
