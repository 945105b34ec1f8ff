/*
 * Registers the hydro data item classes and HydroSamplingSettings as protobuf-net subtypes of
 * their bases in the default runtime model, so a value declared as a base type is written with a
 * tag naming its concrete class and read back as that class. The chain runs from LantariaDataItem
 * to HydroDataItem, which splits into static and dynamic items, each with its own leaf types.
 * RegisterSubTypes must run before these types are serialized or deserialized for those tags to be
 * used.
 */
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public static class ProtoSerializationRegister
    {

        // This method is used to register the sub types of the data items with ProtoBuf.
        public static void RegisterSubTypes()
        {
            // Each AddSubType takes the next number, so the eleven calls use 90000 through 90010.
            // These numbers are written into the serialized data, so reordering, inserting or
            // removing a call shifts every later number and changes how stored data is read.
            int subTypeCounter = 90000;

            ProtoBuf.Meta.RuntimeTypeModel.Default[
                    typeof(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaDataItem)]
                .AddSubType(subTypeCounter++, typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroStaticDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDynamicDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroStaticDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroPoleDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroStaticDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroScalarDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroStaticDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroVectorDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDynamicDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroLayerRotorDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDynamicDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroRotorDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDynamicDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroStatorShapeWaveformDataItem));

            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroDynamicDataItem)].AddSubType(
                subTypeCounter++,
                typeof(ch.AlraBex.Lantaria.Data.Hydro.HydroWaveformDataItem));

            // Sampling settings are unrelated to the data items but draw from the same counter,
            // which gives them 90010.
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(SamplingSettingsBase)].AddSubType(
                subTypeCounter++,
                typeof(HydroSamplingSettings));
        }
    }
}
