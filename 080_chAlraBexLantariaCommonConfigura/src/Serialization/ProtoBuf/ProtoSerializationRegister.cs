/*
 * Sets up protobuf-net's default RuntimeTypeModel so that the configuration's class hierarchies
 * and several types the library cannot map on its own can be written and read back.
 * RegisterSubTypes tells each base class or interface which derived types exist, giving each
 * derived type a field number from a counter that starts at 10000 and goes up by one per
 * registration. It then maps Color, Unit, Encoding, Version and other types onto surrogate
 * classes. Most surrogates here write only a Guid and rebuild the value by looking that Guid up in
 * a registry. Color keeps its packed ARGB integer and Encoding keeps its code page. Subtypes and
 * surrogates are known to the default model only after RegisterSubTypes has run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Units;
using ProtoBuf;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

public static class ProtoSerializationRegister
{
    /// <summary>
    /// The subtype field numbers come only from the position of each call, because every AddSubType
    /// takes the next counter value. StateItemNotification gets 10000, EventItemNotification 10001,
    /// AngleValue 10002, SensorOrientationValue 10003, and so on. Inserting, removing or reordering
    /// a line shifts the numbers of all later registrations, which changes the wire format so data
    /// written earlier no longer maps to the right types.
    /// </summary>
    public static void RegisterSubTypes()
    {
        // Subtype field numbers share one number space with the base type's ProtoMember numbers,
        // so starting here keeps them apart from any member numbered below 10000.
        const int FIRST_SUB_TYPE_ID = 10000;

        int subTypeId = FIRST_SUB_TYPE_ID;
        //Items
        RuntimeTypeModel.Default[typeof(ItemNotification<StateItemNotificationInformation, ILantariaStateItem>)]
            .AddSubType(subTypeId++, typeof(StateItemNotification));
        RuntimeTypeModel.Default[typeof(ItemNotification<EventItemNotificationInformation, ILantariaEventItem>)]
            .AddSubType(subTypeId++, typeof(EventItemNotification));
        // Units
        RuntimeTypeModel.Default[typeof(PhysicalValue)].AddSubType(subTypeId++, typeof(AngleValue));
        // This builds a two-level chain: a SensorOrientationValue is written as a PhysicalValue
        // that contains an AngleValue that contains the derived data.
        RuntimeTypeModel.Default[typeof(AngleValue)].AddSubType(subTypeId++, typeof(SensorOrientationValue));

        // Each closed generic base such as Range<float> or Range<DateTime> is a separate type in
        // the model and needs its own registration.
        RuntimeTypeModel.Default[typeof(Range<float>)].AddSubType(subTypeId++, typeof(FloatRange));

        RuntimeTypeModel.Default[typeof(Range<DateTime>)].AddSubType(subTypeId++, typeof(TimeRange));
        //Items
        RuntimeTypeModel.Default[typeof(LantariaSystemGeneratedEventItem)]
            .AddSubType(subTypeId++, typeof(LantariaAlarmEventItem));

        // LantariaSystemGeneratedEventItem already got a subtype above and is attached to its own
        // base only here. The hierarchy is the same in either order, but the field numbers follow
        // the order of the lines.
        RuntimeTypeModel.Default[typeof(LantariaEventItem)].AddSubType(subTypeId++, typeof(LantariaSystemGeneratedEventItem));
        RuntimeTypeModel.Default[typeof(LantariaEventItem)].AddSubType(subTypeId++, typeof(LantariaUserGeneratedEventItem));
        RuntimeTypeModel.Default[typeof(LantariaEventItem)].AddSubType(subTypeId++, typeof(DataDiagnosticEventItem));

        RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(subTypeId++, typeof(LantariaWaveformPointDataItem));

        RuntimeTypeModel.Default[typeof(DimensionRangeInformation)]
            .AddSubType(subTypeId++, typeof(DimensionRangeInformationTime));

        //filter constraint
        RuntimeTypeModel.Default[typeof(Filters.PrioritizationConstraint.PrioritizationConstraint)]
            .AddSubType(subTypeId++, typeof(Filters.PrioritizationConstraint.DateTimePrioritizationConstraint));
        //filter
        RuntimeTypeModel.Default[typeof(Filter)]
            .AddSubType(subTypeId++, typeof(StatesFilter));
        RuntimeTypeModel.Default[typeof(Filter)]
            .AddSubType(subTypeId++, typeof(EventFilter));
        RuntimeTypeModel.Default[typeof(Filter)]
            .AddSubType(subTypeId++, typeof(DataFilter));

        //IAnalysisParameterItem
        RuntimeTypeModel.Default[typeof(StaticAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(CartesianPairAnalysisParameterItem));
        // The counter is shared across all bases, so the Static and Dynamic branches get
        // interleaved numbers; a number is unique in the whole model, not just under one base.
        RuntimeTypeModel.Default[typeof(AnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(DynamicAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(StaticAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(FrequencyLineAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(DynamicAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(OrbitAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(StaticAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(PhasorAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(StaticAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(ScalarAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(DynamicAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(SpectrumAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(AnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(StaticAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(StaticAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(VectorAnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(DynamicAnalysisParameterItem)]
            .AddSubType(subTypeId++, typeof(WaveformAnalysisParameterItem));

        //IFilterConstraint
        RuntimeTypeModel.Default[typeof(IFilterConstraint)]
            .AddSubType(subTypeId++, typeof(BaseFilterConstraint));
        // Every constraint below is a direct subtype of BaseFilterConstraint, which is itself the
        // subtype registered for the IFilterConstraint interface.
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(AbsoluteTimeConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(MostRecentConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(NearTimestampConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(OldestConstraint));
        // PrioritizationConstraint sits in the middle of a hierarchy: it is a subtype here and was
        // given DateTimePrioritizationConstraint as its own subtype earlier.
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(Filters.PrioritizationConstraint.PrioritizationConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(RelativeTimeConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(RevisionConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(StateValuesConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(SeverityConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(AcknowledgementConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(LevelConstraint));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(OrderedConstraint));

        // Pairing each interface with one concrete class lets members typed as the interface be
        // deserialized into that class.
        RuntimeTypeModel.Default[typeof(ILantariaDataEntityIdentifier)].AddSubType(subTypeId++, typeof(LantariaDataEntityIdentifier));
        RuntimeTypeModel.Default[typeof(ILantariaEventEntityIdentifier)].AddSubType(subTypeId++, typeof(LantariaEventEntityIdentifier));
        RuntimeTypeModel.Default[typeof(ILantariaStateEntityIdentifier)].AddSubType(subTypeId++, typeof(LantariaStateEntityIdentifier));

        RuntimeTypeModel.Default[typeof(ILantariaDataItem)].AddSubType(subTypeId++, typeof(LantariaDataItem));
        RuntimeTypeModel.Default[typeof(ILantariaEventItem)].AddSubType(subTypeId++, typeof(LantariaEventItem));
        RuntimeTypeModel.Default[typeof(ILantariaStateItem)].AddSubType(subTypeId++, typeof(LantariaStateItem));

        RuntimeTypeModel.Default[typeof(IAnalysisParameterItem)].AddSubType(subTypeId++, typeof(AnalysisParameterItem));
        RuntimeTypeModel.Default[typeof(ISamplingSettings)].AddSubType(subTypeId++, typeof(SamplingSettingsBase));
        RuntimeTypeModel.Default[typeof(SamplingSettingsBase)].AddSubType(subTypeId++, typeof(StandardSamplingSettings));
        RuntimeTypeModel.Default[typeof(ILantariaEventAcknowledgment)].AddSubType(subTypeId++, typeof(LantariaEventAcknowledgment));

        //IDataInterfaceIdentifier
        RuntimeTypeModel.Default[typeof(IDataInterfaceIdentifier)].AddSubType(subTypeId++, typeof(ServerIdentifier));

        //ServerIdentifier
        RuntimeTypeModel.Default[typeof(ServerIdentifier)].AddSubType(subTypeId++, typeof(DiscoveredServerIdentifier));
        RuntimeTypeModel.Default[typeof(ServerIdentifier)].AddSubType(subTypeId++, typeof(SpecifiedServerIdentifier));

        //ILantariaStatusItem
        RuntimeTypeModel.Default[typeof(ILantariaStatusItem)].AddSubType(subTypeId++, typeof(LantariaStatusItem));
        RuntimeTypeModel.Default[typeof(LantariaStatusItem)].AddSubType(subTypeId++, typeof(TextStatusItem));
        RuntimeTypeModel.Default[typeof(LantariaStatusItem)].AddSubType(subTypeId++, typeof(BooleanStatusItem));
        RuntimeTypeModel.Default[typeof(LantariaStatusItem)].AddSubType(subTypeId++, typeof(UintStatusItem));
        RuntimeTypeModel.Default[typeof(LantariaStatusItem)].AddSubType(subTypeId++, typeof(DateTimeStatusItem));

        //LantariaEventItemDefinition
        RuntimeTypeModel.Default[typeof(IDataDiagnosticEventDefinition)]
            .AddSubType(subTypeId++, typeof(DataDiagnosticEventDefinition));

        //LantariaEventEntity
        RuntimeTypeModel.Default[typeof(LantariaEventEntity)]
            .AddSubType(subTypeId++, typeof(LantariaPersistedEventEntity));

        RuntimeTypeModel.Default[typeof(LantariaPersistedEventEntity)]
            .AddSubType(subTypeId++, typeof(DataDiagnosticEventEntity));

        // These registrations come after all the others, so they take the highest numbers. Adding
        // new types at the end leaves every existing number unchanged.
        RuntimeTypeModel.Default[typeof(DimensionRangeInformation)]
            .AddSubType(subTypeId++, typeof(DimensionRangeInformationFloat));
        RuntimeTypeModel.Default[typeof(BaseFilterConstraint)]
            .AddSubType(subTypeId++, typeof(Decimation2DConstraint));
        RuntimeTypeModel.Default[typeof(Decimation2DConstraint.Decimation2DCorrection)]
            .AddSubType(subTypeId++, typeof(VectorDecimation2DCorrection));
        RuntimeTypeModel.Default[typeof(Decimation2DConstraint.Decimation2DCorrection)]
            .AddSubType(subTypeId++, typeof(ShaftCenterlineGapDecimation2DCorrection));

        // Passing false stops the model from inferring members of these types. Each value is
        // turned into its surrogate before it is written and turned back after it is read, so only
        // the surrogate's contract appears on the wire.
        RuntimeTypeModel.Default.Add(typeof(Color), false).SetSurrogate(typeof(ColorSurrogate));
        RuntimeTypeModel.Default.Add(typeof(Unit), false).SetSurrogate(typeof(UnitSurrogate));
        RuntimeTypeModel.Default.Add(typeof(Rectifier), false).SetSurrogate(typeof(RectifierSurrogate));
        RuntimeTypeModel.Default.Add(typeof(PhysicalQuantity), false).SetSurrogate(typeof(PhysicalQuantitySurrogate));
        RuntimeTypeModel.Default.Add(typeof(AngleConvention), false).SetSurrogate(typeof(AngleConventionSurrogate));
        RuntimeTypeModel.Default.Add(typeof(TimeZoneInfo), false).SetSurrogate(typeof(TimeZoneInfoSurrogate));
        RuntimeTypeModel.Default.Add(typeof(Encoding), false).SetSurrogate(typeof(EncodingSurrogate));
        RuntimeTypeModel.Default.Add(typeof(Version), false).SetSurrogate(typeof(VersionSurrogate));

        // One generic surrogate class, closed over each constraint interface, handles the data,
        // event and state constraint kinds.
        RuntimeTypeModel.Default.Add(typeof(IDataFilterConstraint), false)
                  .SetSurrogate(typeof(FilterConstraintSurrogate<IDataFilterConstraint>));
        RuntimeTypeModel.Default.Add(typeof(IEventFilterConstraint), false)
                  .SetSurrogate(typeof(FilterConstraintSurrogate<IEventFilterConstraint>));
        RuntimeTypeModel.Default.Add(typeof(IStatesFilterConstraint), false)
                  .SetSurrogate(typeof(FilterConstraintSurrogate<IStatesFilterConstraint>));

        // Here the event item interfaces are mapped through a generic surrogate instead of being
        // given a concrete subtype.
        RuntimeTypeModel.Default.Add(typeof(ILantariaSystemGeneratedEventItem), false)
                  .SetSurrogate(typeof(EventItemSurrogate<ILantariaSystemGeneratedEventItem>));
        RuntimeTypeModel.Default.Add(typeof(ILantariaUserGeneratedEventItem), false)
                  .SetSurrogate(typeof(EventItemSurrogate<ILantariaUserGeneratedEventItem>));
        RuntimeTypeModel.Default.Add(typeof(ILantariaAlarmEventItem), false)
                  .SetSurrogate(typeof(EventItemSurrogate<ILantariaAlarmEventItem>));

        // With this set, DateTime values keep their Kind (Utc, Local or Unspecified) across a
        // round trip; without it they come back with an Unspecified Kind.
        RuntimeTypeModel.Default.IncludeDateTimeKind = true;
    }
}

/// <summary>
/// Only the Id is written. On reading, the instance comes from AngleConvention.Get instead of being
/// built from serialized fields, and null maps to null in both directions.
/// </summary>
[ProtoContract]
public class AngleConventionSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static AngleConvention? From(AngleConventionSurrogate? angleConventionSurrogate)
    {
        if (angleConventionSurrogate != null)
        {
            return AngleConvention.Get(angleConventionSurrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static AngleConventionSurrogate? To(AngleConvention? angleConvention)
    {
        if (angleConvention != null)
        {
            return new AngleConventionSurrogate {Id = angleConvention.Id};
        }
        return null;
    }
}

/// <summary>
/// The Id is the only state written; the certification is found again by matching Id in
/// AtexCertifications.AllAtexCertifications.
/// </summary>
[ProtoContract]
public class AtexCertificationSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static AtexCertification? From(AtexCertificationSurrogate? atexCertificationSurrogate)
    {
        if (atexCertificationSurrogate != null)
        {
            // Single throws InvalidOperationException if no certification, or more than one, has
            // the stored Id.
            return AtexCertifications.AllAtexCertifications.Single(c => c.Id == atexCertificationSurrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static AtexCertificationSurrogate? To(AtexCertification? atexCertification)
    {
        if (atexCertification != null)
        {
            return new AtexCertificationSurrogate {Id = atexCertification.Id};
        }
        return null;
    }
}

/// <summary>
/// With no ProtoConverter methods, the conversion goes through the two implicit operators, which
/// pack the colour into a single ARGB int.
/// </summary>
[ProtoContract]
public class ColorSurrogate
{
    [ProtoMember(1)]
    public int Argb { get; set; }

    public static implicit operator Color(ColorSurrogate colorSurrogate)
    {
        // A named colour comes back as an unnamed one with the same ARGB value. For example,
        // Color.Red returns with equal ARGB but does not compare equal to Color.Red, because Color
        // equality also checks the name.
        return Color.FromArgb(colorSurrogate.Argb);
    }

    public static implicit operator ColorSurrogate(Color color)
    {
        return new ColorSurrogate {Argb = color.ToArgb()};
    }
}

[ProtoContract]
public class ConditionerOptionSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static ConditionerOption? From(ConditionerOptionSurrogate? conditionerOptionSurrogate)
    {
        if (conditionerOptionSurrogate != null)
        {
            // The option is looked up by Id in Conditioners, so what is restored is the instance
            // that lookup returns, not a copy of the written object.
            return Conditioners.GetConditionerOption(conditionerOptionSurrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static ConditionerOptionSurrogate? To(ConditionerOption? conditionerOption)
    {
        if (conditionerOption != null)
        {
            return new ConditionerOptionSurrogate {Id = conditionerOption.Id};
        }
        return null;
    }
}

[ProtoContract]
public class ConditionerSurrogate
{
    [ProtoMember(1)]
    public Guid Id { get; set; }

    [ProtoConverter]
    public static Conditioner? From(ConditionerSurrogate? conditionerSurrogate)
    {
        if (conditionerSurrogate != null)
        {
            // As with the option surrogate, only the Id goes over the wire and Conditioners
            // supplies the instance on reading.
            return Conditioners.GetConditioner(conditionerSurrogate.Id);
        }

        return null;
    }

    [ProtoConverter]
    public static ConditionerSurrogate? To(Conditioner? conditioner)
    {
        if (conditioner != null)
        {
            return new ConditionerSurrogate {Id = conditioner.Id};
        }
        return null;
    }
}

/// <summary>
/// SkipConstructor lets protobuf-net create the instance without calling the constructor and then
/// set the private readonly field directly from field 1.
/// </summary>
[ProtoContract(SkipConstructor = true)]
public class EncodingSurrogate
{
    public EncodingSurrogate(int? encodingCodePage)
    {
        _encodingCodePage = encodingCodePage;
    }

    [ProtoConverter]
    public static Encoding? From(EncodingSurrogate encodingSurrogate)
    {
        // A null code page stands for a null Encoding, so From returns null instead of calling
        // GetEncoding.
        if (encodingSurrogate._encodingCodePage != null)
        {
            // GetEncoding throws if the stored code page is not available on the reading side.
            return Encoding.GetEncoding(encodingSurrogate._encodingCodePage.Value);
        }

        return null;
    }

    [ProtoConverter]
    public static EncodingSurrogate To(Encoding encoding)
    {
        // A null encoding gives a surrogate whose code page is null instead of a null surrogate. A
        // real encoding such as UTF-8 stores code page 65001, which From passes back to
        // GetEncoding(65001).
        return new EncodingSurrogate(encoding?.CodePage);
    }

    #region Members

    [ProtoMember(1)]
    private readonly int? _encodingCodePage;

    #endregion
}
