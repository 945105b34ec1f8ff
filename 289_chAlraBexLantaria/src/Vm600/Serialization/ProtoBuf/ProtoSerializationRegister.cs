/*
 * Registers protobuf-net inheritance mappings on the process-wide RuntimeTypeModel.Default so that
 * data item and sampling settings subclasses keep their concrete type when serialized through a
 * base type. RegisterSubTypes runs the Mpc4g2 group and then the Xmx group. Each group numbers its
 * sub-types from its own fixed start with a post-incremented counter, so the tag each type gets
 * depends only on where its line sits. The Mpc4g2 group uses 240000 to 240013 and the Xmx group
 * uses 260000 to 260014, so the two ranges never collide.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Vm600.Serialization.ProtoBuf;

public static class ProtoSerializationRegister
{
    /// <summary>
    /// Entry point that fills the shared default model. Both groups register against
    /// LantariaDataItem and SamplingSettingsBase, and they stay distinct only because their tag
    /// ranges do not overlap.
    /// </summary>
    public static void RegisterSubTypes()
    {
        RegisterMpc4g2SubTypes();
        RegisterXmxSubTypes();
    }

    /// <summary>
    /// Fourteen registrations, one tag each, taken in line order: Mpc4g2DataItem gets 240000,
    /// Mpc4g2StaticDataItem 240001, and so on down to Mpc4g2SamplingSettings at 240013. The tags
    /// identify the subtype in stored data, so inserting, removing or reordering a line shifts
    /// every later tag.
    /// </summary>
    private static void RegisterMpc4g2SubTypes()
    {

        // Starting tag for this group. It must stay clear of 260000 and above, which the Xmx group
        // uses.
        var subtypeId = 240000;

        RuntimeTypeModel.Default[typeof (LantariaDataItem)].AddSubType(subtypeId++, typeof (Mpc4g2DataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2DataItem)].AddSubType(subtypeId++, typeof (Mpc4g2StaticDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2DataItem)].AddSubType(subtypeId++, typeof (Mpc4g2DynamicDataItem));
        // A sub-type can itself be a base here: Mpc4g2DynamicDataItem gets its own subtypes in the
        // lines below, which builds a multi-level hierarchy.
        RuntimeTypeModel.Default[typeof (Mpc4g2DynamicDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2PrimaryDynamicDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2DynamicDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2FilteredOrbitDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2DynamicDataItem)].AddSubType(subtypeId++, typeof (Mpc4g2OrbitDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2PrimaryDynamicDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2SpectrumDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2PrimaryDynamicDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2WaveformDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2StaticDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2FrequencyLineDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2StaticDataItem)].AddSubType(subtypeId++, typeof (Mpc4g2PhasorDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2StaticDataItem)].AddSubType(subtypeId++, typeof (Mpc4g2ScalarDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2StaticDataItem)].AddSubType(subtypeId++, typeof (Mpc4g2VectorDataItem));
        RuntimeTypeModel.Default[typeof (Mpc4g2StaticDataItem)].AddSubType(subtypeId++,
            typeof (Mpc4g2CartesianPairDataItem));
        // Last tag of this group, 240013, and the one non-data-item base in it.
        RuntimeTypeModel.Default[typeof (SamplingSettingsBase)].AddSubType(subtypeId++, typeof (Mpc4g2SamplingSettings));
    }

    /// <summary>
    /// Fifteen registrations with the same structure as the Mpc4g2 group, running from XmxDataItem
    /// at 260000 to XmxSamplingSettings at 260014.
    /// </summary>
    private static void RegisterXmxSubTypes()
    {
        var subtypeId = 260000;

        RuntimeTypeModel.Default[typeof (LantariaDataItem)].AddSubType(subtypeId++, typeof (XmxDataItem));
        RuntimeTypeModel.Default[typeof (XmxDataItem)].AddSubType(subtypeId++, typeof (XmxStaticDataItem));
        RuntimeTypeModel.Default[typeof (XmxDataItem)].AddSubType(subtypeId++, typeof (XmxDynamicDataItem));
        RuntimeTypeModel.Default[typeof (XmxStaticDataItem)].AddSubType(subtypeId++, typeof (XmxCartesianPairDataItem));
        RuntimeTypeModel.Default[typeof (XmxStaticDataItem)].AddSubType(subtypeId++, typeof (XmxFrequencyLineDataItem));
        RuntimeTypeModel.Default[typeof (XmxStaticDataItem)].AddSubType(subtypeId++, typeof (XmxPhasorDataItem));
        RuntimeTypeModel.Default[typeof (XmxStaticDataItem)].AddSubType(subtypeId++, typeof (XmxScalarDataItem));
        RuntimeTypeModel.Default[typeof (XmxStaticDataItem)].AddSubType(subtypeId++, typeof (XmxVectorDataItem));
        RuntimeTypeModel.Default[typeof (XmxDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxPrimaryDynamicDataItem));
        RuntimeTypeModel.Default[typeof (XmxDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxFilteredOrbitDataItem));
        RuntimeTypeModel.Default[typeof (XmxDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxFullSpectrumDataItem));
        RuntimeTypeModel.Default[typeof (XmxDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxOrbitDataItem));
        RuntimeTypeModel.Default[typeof (XmxPrimaryDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxSpectrumDataItem));
        RuntimeTypeModel.Default[typeof (XmxPrimaryDynamicDataItem)].AddSubType(subtypeId++, typeof (XmxWaveformDataItem));
        // SamplingSettingsBase now has two registered subtypes, 240013 and 260014.
        RuntimeTypeModel.Default[typeof (SamplingSettingsBase)].AddSubType(subtypeId++, typeof (XmxSamplingSettings));
    }

}
