/*
 * Combines separately arriving amplitude and phase samples of one XTRAN vector data entity into a
 * single DmsVectorDataItem. The builder is created with two references, and CreateItem is called
 * once per sample. The first half of a pair is held in a field and the call returns null; the
 * second half completes the item and clears the held half.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class VectorDataItemBuilder : DataItemBuilder
{
    private readonly DmsXtranVectorDataEntity _entity;
    private readonly uint _amplitudeReference;
    private readonly uint _phaseReference;
    private DataItemPart? _amplitude;
    private DataItemPart? _phase;

    /// <summary>
    /// references[0] identifies amplitude samples and references[1] identifies phase samples; a
    /// null array, or an array of any length other than 2, throws.
    /// </summary>
    public VectorDataItemBuilder(DmsXtranVectorDataEntity entity, uint[] references)
        : base(entity)
    {
        _ = references ?? throw new ArgumentNullException(nameof(references));
        if (references.Length != 2)
        {
            throw new ArgumentException("VectorDataItemBuilder supports just 2 references", nameof(references));
        }

        _entity = entity ?? throw new ArgumentNullException(nameof(entity));
        _amplitudeReference = references[0];
        _phaseReference = references[1];
    }

    /// <summary>
    /// Example: amplitude 3.2 arrives for the amplitude reference with no phase held, so it is
    /// stored and null is returned. The matching phase 45 then yields an item with polar value
    /// (3.2, 45), whose severity is the Max of both severities passed through GetSeverityLevel. If
    /// either value is null after GetValue, the item is still created, with a null polar value. A
    /// repeated half that arrives before its partner overwrites the held one.
    /// </summary>
    public override DmsStaticDataItem? CreateItem(uint reference, DateTime timeStamp, float value, DmsDataFlags flags, SeverityLevel severity, float? speed)
    {
        DmsStaticDataItem? item;
        var adjustedValue = GetValue(value);
        if (reference == _amplitudeReference)
        {
            if (_phase == null)
            {
                _amplitude = new DataItemPart(adjustedValue, severity, default);
                item = null;
            }
            else
            {
                LantariaPolarValue? polarValue = null;
                if (adjustedValue.HasValue && _phase.Value.HasValue)
                {
                    polarValue = new LantariaPolarValue(adjustedValue.Value, _phase.Value.Value);
                }

                item = new DmsVectorDataItem(_entity, timeStamp, polarValue, flags, speed)
                       {
                           SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity)),
                       };
                _phase = null;
            }
        }
        else if (reference == _phaseReference)
        {
            if (_amplitude == null)
            {
                _phase = new DataItemPart(adjustedValue, severity, default);
                item = null;
            }
            else
            {
                LantariaPolarValue? polarValue = null;
                if (adjustedValue.HasValue && _amplitude.Value.HasValue)
                {
                    polarValue = new LantariaPolarValue(_amplitude.Value.Value, adjustedValue.Value);
                }

                item = new DmsVectorDataItem(_entity, timeStamp, polarValue, flags, speed)
                       {
                           SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity)),
                       };

                _amplitude = null;
            }
        }
        else
        {
            // A reference other than the two given to the constructor is rejected with an
            // exception rather than ignored.
            throw new ArgumentException($"Unexpected reference {reference} received.", nameof(reference));
        }

        return item;
    }
}
