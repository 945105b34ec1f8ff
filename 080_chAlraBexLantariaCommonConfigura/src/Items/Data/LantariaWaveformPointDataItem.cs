/*
 * Data item holding one float sample of a waveform point entity. Its quality is derived from the
 * quality error strings passed in at construction. It reports no speed, the standard package and
 * the WaveformPoint data type. The parameterless constructor leaves the entity and the errors
 * unset.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    /// <summary>
    /// Represents a data item containing static data.
    /// </summary>
    [ProtoContract]
    public class LantariaWaveformPointDataItem : LantariaDataItem, ILantariaStaticDataItem
    {
        [ProtoMember(1)] public float Value { get; set; }

        [ProtoIgnore] private IWaveformPointDataEntity _dataEntity;
        /// <summary>
        /// Not a protobuf member, so a deserialized item has no errors and reports Good quality.
        /// </summary>
        private readonly IEnumerable<string> _dataQualityErrors;

        public override bool HasMeasurement => true;

        public override bool IsSpeedAvailable => false;

        public override float Speed => float.NaN;

        public IStaticDataEntity Configuration => _dataEntity;
        public override DataType DataType => DataType.WaveformPoint;
        public override PackageIdentifier Package => PackageIdentifier.Standard;

        public LantariaWaveformPointDataItem(IWaveformPointDataEntity dataEntity, DateTime timeStamp, float value,
            IEnumerable<string> dataQualityErrors)
            : base(dataEntity.Identifier, timeStamp)
        {
            _dataEntity = dataEntity;
            _dataQualityErrors = dataQualityErrors;

            Value = value;
        }

        public LantariaWaveformPointDataItem()
        {
        }

        protected override T GetConfiguration<T>()
        {
            return _dataEntity as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // Only a WaveformPointDataEntity instance is kept; any other entity type, even another
            // IWaveformPointDataEntity implementation, sets the field to null.
            _dataEntity = configuration as WaveformPointDataEntity;
        }

        protected override LantariaQuality GetQuality()
        {
            // An empty error list counts as Good, just like null; a single error is enough to make
            // the quality Bad.
            return _dataQualityErrors == null || !_dataQualityErrors.Any() ? LantariaQuality.Good : LantariaQuality.Bad;
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            return _dataQualityErrors ?? Enumerable.Empty<string>();
        }
    }
}
