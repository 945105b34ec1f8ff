/*
 * Registers DMS data item and sampling settings classes as protobuf-net subtypes on the shared
 * default RuntimeTypeModel, so a member typed as a base class can carry a derived DMS instance
 * through serialization. Every registration takes the next field number from one local counter, so
 * the number each type gets depends only on its position in the sequence.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms
{
   using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
   using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
   using ch.AlraBex.Lantaria.Data.Dms;

   /// <summary>
   ///    Provides the Dms provider wrapper also carries ProtoBuffer serialization aspects.
   ///    One part of the ProtoBuffer logic is to register each of the types used to
   ///    reference other types.
   /// </summary>
   public static class ProtoSerializationRegister
   {
      /// <summary>
      ///    Registers the sub types for ProtoBuffer serialization
      /// </summary>
      public static void RegisterSubTypes()
      {
         // Starting field number; index++ hands out the current value and then advances it, so
         // DmsDataItem gets 100000 and DmsStaticDataItem gets 100001.
         int index = 100000;
         
         // Links the DMS hierarchy to the common LantariaDataItem base; the later rows attach
         // deeper subtypes to DmsDataItem and its descendants.
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(index++, typeof(DmsDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDataItem)].AddSubType(index++, typeof(DmsStaticDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDataItem)].AddSubType(index++, typeof(DmsDynamicDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDynamicDataItem)].AddSubType(index++, typeof(DmsPrimaryDynamicDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDynamicDataItem)].AddSubType(index++, typeof(DmsFilteredOrbitDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsStaticDataItem)].AddSubType(index++, typeof(DmsFrequencyLineDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsStaticDataItem)].AddSubType(index++, typeof(DmsPhasorDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsStaticDataItem)].AddSubType(index++, typeof(DmsScalarDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsStaticDataItem)].AddSubType(index++, typeof(DmsVectorDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsPrimaryDynamicDataItem)].AddSubType(index++, typeof(DmsOrbitDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsPrimaryDynamicDataItem)].AddSubType(index++, typeof(DmsSpectrumDataItem));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsPrimaryDynamicDataItem)].AddSubType(index++, typeof(DmsWaveformDataItem));

         // Gets 100012. Inserting, removing or reordering any line above shifts the numbers of all
         // later types, so data serialized with the old numbers would be read as a different type.
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsPrimaryDynamicDataItem)].AddSubType(index++, typeof(DmsDirectDataWaveformDataItem));

         // The same counter continues across unrelated base types, so DmsSamplingSettings under
         // SamplingSettingsBase gets 100013.
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(SamplingSettingsBase)].AddSubType(index++, typeof(DmsSamplingSettings));
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsStaticDataItem)].AddSubType(index++, typeof(DmsCartesianPairDataItem));
         // Gets 100015; new subtypes go after this line so existing numbers stay unchanged.
         global::ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(DmsDynamicDataItem)].AddSubType(index++, typeof(DmsFullSpectrumDataItem));

      }
   }
}
