/*
 * Extends the default protobuf-net runtime model so that Xmc data items and Xmc sampling settings
 * can be serialized polymorphically through their base types. One static method walks the
 * inheritance tree from LantariaDataItem down to the leaf item types. Each call attaches a derived
 * type to its direct parent with AddSubType, and the last call places XmcSamplingSettings under
 * SamplingSettingsBase. All subtype field numbers come from one counter, so they depend on the
 * order of the calls.
 */
namespace ch.AlraBex.Lantaria.Xmc;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ProtoBuf.Meta;

/// <summary>
/// Register all classes to be serialized with protobuf.
/// </summary>
/// <remarks>
/// The registration fo the base classes in Xmc.Core is done in the initializer of Xmc.Core, this process complete the definition of the Xmc device.
/// </remarks>
public static class ProtoSerializationRegister
{
    /// <summary>
    /// Changes the process-wide RuntimeTypeModel.Default, so these registrations affect every
    /// serializer that uses the default model.
    /// </summary>
    public static void RegisterSubTypes()
    {
        // Field numbers start at 30000 and rise by one per call, giving 30000 through 30014 for
        // the fifteen subtypes. Protobuf writes these numbers into the serialized data. Inserting,
        // removing or reordering a line renumbers every following type, and numbers in stored data
        // would no longer map to the same types.
        int num = 30000;
        // Example: XmcDataItem takes 30000 here, XmcStaticDataItem takes 30001 and
        // XmcDynamicDataItem takes 30002.
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(num++, typeof(XmcDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDataItem)].AddSubType(num++, typeof(XmcStaticDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDataItem)].AddSubType(num++, typeof(XmcDynamicDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcStaticDataItem)].AddSubType(num++, typeof(XmcCartesianPairDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcStaticDataItem)].AddSubType(num++, typeof(XmcFrequencyLineDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcStaticDataItem)].AddSubType(num++, typeof(XmcPhasorDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcStaticDataItem)].AddSubType(num++, typeof(XmcScalarDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcStaticDataItem)].AddSubType(num++, typeof(XmcVectorDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDynamicDataItem)].AddSubType(num++, typeof(XmcPrimaryDynamicDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDynamicDataItem)].AddSubType(num++, typeof(XmcFilteredOrbitDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDynamicDataItem)].AddSubType(num++, typeof(XmcFullSpectrumDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcDynamicDataItem)].AddSubType(num++, typeof(XmcOrbitDataItem));
        // Spectrum and waveform items sit one level deeper, under XmcPrimaryDynamicDataItem rather
        // than directly under XmcDynamicDataItem, and take 30012 and 30013.
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcPrimaryDynamicDataItem)].AddSubType(num++, typeof(XmcSpectrumDataItem));
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(XmcPrimaryDynamicDataItem)].AddSubType(num++, typeof(XmcWaveformDataItem));
        // The counter continues from the data item tree even though this base type is unrelated to
        // it, so XmcSamplingSettings takes 30014.
        ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(SamplingSettingsBase)].AddSubType(num++, typeof(XmcSamplingSettings));
    }
}
