using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;
using ch.AlraBex.Lantaria.Opc;
using ch.AlraBex.Lantaria.Opc.Properties;

namespace ch.AlraBex.Lantaria.Data.Opc;

/// <summary>
/// Quality of the measurement for a given entity
/// </summary>
[ProtoContract]
public class OpcDataItem : LantariaDataItem, ILantariaScalarDataItem
{
    /// <summary>
    /// Tags 1 to 3 fix the serialized layout. The configuration is not serialized and stays null
    /// after deserializing until SetConfiguration is called.
    /// </summary>
    [ProtoMember(1)]
    private readonly float? m_value;

    [ProtoMember(2)]
    private readonly OpcQuality m_quality;

    [ProtoMember(3)]
    private readonly DateTime? m_originalTimeStamp;

    [ProtoIgnore]
    private OpcDataEntity? m_configuration;

    /// <summary>
    /// This will give the quality of the values in the <see cref="Value" /> property.
    /// </summary>
    public OpcQuality OpcQuality => m_quality;

    /// <summary>
    /// Server timestamp associated with the <see cref="Value" /> property. This timestamp is not completely
    /// reliable with all the OPC server implementations. Some may update the stamp even when the value has not changed.
    /// IMPORTANT: this timestamp may change even if the <see cref="Value" /> is not changed. If you want to check
    /// if the value is changed use the timestamp (<see cref="LantariaItem.TimeStamp" />) property
    /// </summary>
    public DateTime? OriginalTimeStamp => m_originalTimeStamp;

    /// <summary>
    /// Value of the data item
    /// </summary>
    public float Value => m_value ?? 0;

    /// <inheritdoc />
    public IStaticDataEntity Configuration => m_configuration!;

    /// <inheritdoc />
    public override DataType DataType => DataType.Scalar;

    /// <inheritdoc />
    public override PackageIdentifier Package => OpcGlobalProvider.PackageId;

    /// <inheritdoc />
    public override bool HasMeasurement => m_value.HasValue;

    /// <inheritdoc />
    public override bool IsSpeedAvailable => false;

    /// <inheritdoc />
    public override float Speed => 0;

    /// <inheritdoc />
    public override long DataSize => sizeof(float);

    /// <summary>
    /// Create data item from OpcDa tag
    /// </summary>
    /// <param name="entity">OpcDa tag</param>
    /// <param name="timeStamp">TimeStamp</param>
    /// <param name="value">Value</param>
    /// <param name="quality">Quality</param>
    /// <param name="originalTimeStamp">Server timestamp associated with the <see cref="Value"/> property.</param>
    public OpcDataItem(
        OpcDataEntity entity,
        DateTime timeStamp,
        float? value,
        OpcQuality quality,
        DateTime? originalTimeStamp)
        : this(entity.Identifier, timeStamp, value, quality, originalTimeStamp)
    {
        // Set after the chained constructor runs, so the item keeps the entity itself and not only
        // its identifier.
        m_configuration = entity;
    }

    /// <summary>
    /// Create data item from the data item identifier.
    /// </summary>
    /// <param name="identifier">Data item identifier</param>
    /// <param name="timeStamp">TimeStamp</param>
    /// <param name="value">Value</param>
    /// <param name="quality">Quality</param>
    /// <param name="originalTimeStamp">Server timestamp associated with the <see cref="Value"/> property.</param>
    public OpcDataItem(
        ILantariaDataEntityIdentifier identifier,
        DateTime timeStamp,
        float? value,
        OpcQuality quality,
        DateTime? originalTimeStamp)
        : base(identifier, timeStamp)
    {
        m_value = value;
        m_quality = quality;
        m_originalTimeStamp = originalTimeStamp;
    }

    /// <inheritdoc />
    public OpcDataItem()
    {
    }

    /// <inheritdoc />
    protected override T? GetConfiguration<T>() where T : class
    {
        return m_configuration as T;
    }

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T? configuration) where T : class
    {
        // Any configuration that is not an OpcDataEntity, including null, clears the stored one
        // instead of throwing.
        m_configuration = configuration as OpcDataEntity;
    }

    /// <inheritdoc />
    IScalarDataEntity ILantariaScalarDataItem.Configuration
    {
        // The ! only silences the compiler; this returns null when no configuration is set or it
        // is not an IScalarDataEntity.
        get => GetConfiguration<IScalarDataEntity>()!;
        set => SetConfiguration(value);
    }

    public override string ToString()
    {
        // Value reads 0 when there is no measurement, so this text cannot tell a missing value
        // from zero; check HasMeasurement.
        return base.ToString() + " : " + Value;
    }

    /// <inheritdoc />
    protected override LantariaQuality GetQuality()
    {
        // MajorQuality always yields a defined member, so the throwing arm is reached only if
        // OpcMajorQuality gains a member not listed here.
        return m_quality.MajorQuality switch
        {
            OpcMajorQuality.Bad => LantariaQuality.Bad,
            OpcMajorQuality.Uncertain => LantariaQuality.Uncertain,
            OpcMajorQuality.Good => LantariaQuality.Good,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <inheritdoc />
    protected override IEnumerable<string> GetQualityErrors()
    {
        // Always returns exactly one entry, even for good quality: the major quality text and the
        // sub-status text joined by " : ".
        return new[] { m_quality.MajorQuality.ToLocalizedString() + " : " + m_quality.QualitySubStatus.ToLocalizedString() };
    }
}
